using System;
using UnityEngine;

// The console host: boots the game, then reads one command a line from standard input.
public static class Program
{
	public static void Main(string[] args)
	{
		string prefsFile = null;
		string configUrl = null;
		bool offline = false;
		for (int i = 0; i < args.Length; i++) {
			if (args[i] == "--prefs")
				prefsFile = args[++i];
			else if (args[i] == "--config-url")
				configUrl = args[++i];
			else if (args[i] == "--offline")
				offline = true;
		}
		HostGame.Boot(prefsFile, configUrl, offline);
		string line;
		while ((line = Console.ReadLine()) != null) {
			Console.WriteLine("> " + line);
			string output = Commands.Run(line);
			if (output.Length > 0)
				Console.WriteLine(output);
			if (line.Trim() == "quit" || Engine.QuitRequested)
				break;
		}
		// Unity writes the prefs when the application quits, by the quit command, Application.Quit or end of input.
		PlayerPrefs.Save();
	}
}
