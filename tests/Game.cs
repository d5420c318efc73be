using System.IO;
using UnityEngine;

// Plays the game as a person does, through the start in example/: it begins at Startup from the
// given prefs ("TotalBottles=12000 WindUnlocked=1"), signed out of the games service.
public class Game
{
	readonly StringWriter screen = new StringWriter();
	readonly Host host;

	// What the screen showed at the start.
	public readonly string first;

	public Game(string prefs = "")
	{
		PlayerPrefs.DeleteAll();
		foreach (var pref in prefs.Split(' ', System.StringSplitOptions.RemoveEmptyEntries))
		{
			PlayerPrefs.SetInt(pref.Split('=')[0], int.Parse(pref.Split('=')[1]));
		}
		GooglePlayConnection.State = GPConnectionState.STATE_DISCONNECTED;
		host = new Host(screen);
		host.Start();
		first = screen.ToString();
	}

	public static string Scene => Application.loadedLevelName;

	public static int Int(string key) => PlayerPrefs.GetInt(key);

	// What the screen showed after the command.
	public string Do(string command)
	{
		screen.GetStringBuilder().Clear();
		host.Do(command);
		return screen.ToString();
	}

	// Opens a scene as a script's LoadLevel would.
	public string Load(string scene)
	{
		Application.LoadLevel(scene);
		return Do("wait 0.02");
	}
}
