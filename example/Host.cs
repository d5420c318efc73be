// The host's part: loads the first scene, runs the frames and takes a person's input as typed
// commands, one a line; after each it prints what the screen shows.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public class Host
{
	readonly TextWriter output;

	public Host(TextWriter output)
	{
		this.output = output;
	}

	public void Start()
	{
		Engine.Reset();
		Engine.sceneBuilder = Scenes.Build;
		Application.LoadLevel("Startup");
		Engine.Frame();
		Engine.Frame();
		Show();
	}

	// Carries out one command; false once the game has quit.
	public bool Do(string command)
	{
		string[] word = command.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		string scene = Application.loadedLevelName;
		switch (word.FirstOrDefault())
		{
			case null:
				return true;
			case "quit":
				return false;
			case "prefs":
				PlayerPrefs.Lines().ToList().ForEach(output.WriteLine);
				return true;
			case "click":
				Click(word[1]);
				break;
			case "yes":
			case "no":
				Answer(word[0] == "yes" ? 3 : 4);
				break;
			case "key":
				Input.Tap(Enum.Parse<KeyCode>(word[1]));
				Engine.Frame();
				Engine.Frame();
				break;
			case "gui":
				GUI.pressed = word[1];
				Engine.Frame();
				break;
			case "swipe":
				Swipe(float.Parse(word[1], CultureInfo.InvariantCulture), float.Parse(word[2], CultureInfo.InvariantCulture));
				break;
			case "wait":
				Wait(float.Parse(word[1], CultureInfo.InvariantCulture));
				break;
			default:
				output.WriteLine("commands: click METHOD, yes, no, key NAME, gui STYLE, swipe DX DY, wait SECONDS, prefs, quit");
				return true;
		}
		if (Application.loadedLevelName != scene)
		{
			// The new scene's first frame.
			Engine.Frame();
		}
		Show();
		return !Engine.quit;
	}

	// Presses the scene's button whose OnClick is that method.
	void Click(string method)
	{
		foreach (var script in Engine.Objects().SelectMany(o => o.GetComponents<MonoBehaviour>()))
		{
			var onClick = script.GetType().GetMethod(method, BindingFlags.Public | BindingFlags.Instance, Type.EmptyTypes);
			// The button object, where the script names one (resumeBtn for ResumeButton), must be shown.
			var button = script.GetType().GetField(method.Replace("Button", "Btn"), BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
			if (onClick != null && !(button?.GetValue(script) is GameObject shown && !shown.activeInHierarchy))
			{
				onClick.Invoke(script, BindingFlags.DoNotWrapExceptions, null, null, null);
				Engine.Frame();
				return;
			}
		}
		output.WriteLine("no button calls " + method);
	}

	// Presses a button of the open dialog, then waits while it closes.
	void Answer(int button)
	{
		var dialog = GameObject.FindGameObjectWithTag("Dialog");
		if (dialog == null)
		{
			output.WriteLine("no dialog is open");
			return;
		}
		dialog.transform.GetChild(button).GetComponent<Button>().onClick.Invoke();
		for (int i = 0; i < 50 && dialog != null; i++)
		{
			Engine.Frame();
		}
	}

	// The mouse goes down on the waiting stone, in the middle of the screen, and comes up DX, DY pixels
	// away; then the thrown stone is watched until it is gone.
	void Swipe(float dx, float dy)
	{
		var stone = GameObject.Find("Player(Clone)");
		var middle = new Vector3(Screen.width / 2f, Screen.height / 2f, 0f);
		Input.Mouse(middle, true);
		Engine.Frame();
		Input.Mouse(middle + new Vector3(dx, dy, 0f), false);
		Engine.Frame();
		for (int i = 0; i < 100 && stone != null; i++)
		{
			Engine.Frame();
		}
	}

	void Wait(float seconds)
	{
		for (int frame = (int)Math.Round(seconds / Time.fixedDeltaTime); frame > 0 && !Engine.quit; frame--)
		{
			Engine.Frame();
		}
	}

	// The scene's name, each shown text, sprite and texture as "object: what", then what was logged.
	void Show()
	{
		output.WriteLine("[" + Application.loadedLevelName + "]");
		foreach (var o in Engine.Objects().Where(Visible))
		{
			foreach (var component in o.GetComponents<Component>().Where(c => !(c is Behaviour b) || b.enabled))
			{
				string shown = component switch
				{
					Text t => t.text,
					GUIText t => t.text,
					TextMesh t => t.text,
					Image i when i.sprite != null => "[" + i.sprite.name + "]",
					SpriteRenderer s when s.sprite != null => "[" + s.sprite.name + "] at " + o.transform.position + " scale " + o.transform.localScale,
					Renderer r when r.material.mainTexture != null => "[" + r.material.mainTexture.name + "] at " + o.transform.position,
					_ => ""
				};
				if (shown != "")
				{
					output.WriteLine(o.name + ": " + shown);
				}
			}
		}
		Debug.lines.ForEach(line => output.WriteLine("log: " + line));
		Debug.lines.Clear();
	}

	// Not scaled to nothing, unless it is growing.
	static bool Visible(GameObject o)
	{
		for (var t = o.transform; t != null; t = t.parent)
		{
			if (t.localScale.x == 0f && t.GetComponent<iTween>() == null)
			{
				return false;
			}
		}
		return true;
	}
}
