// The start: dotnet run --project example [PREFS_FILE]
// Opens the scene "Startup" and reads commands from standard input. PlayerPrefs are kept in
// PREFS_FILE, playerprefs.txt unless another is given.
using System;
using UnityEngine;

public static class Program
{
	public static void Main(string[] args)
	{
		PlayerPrefs.Load(args.Length > 0 ? args[0] : "playerprefs.txt");
		var host = new Host(Console.Out);
		host.Start();
		string line;
		while ((line = Console.ReadLine()) != null && host.Do(line))
		{
			PlayerPrefs.Save();
		}
		PlayerPrefs.Save();
	}
}
