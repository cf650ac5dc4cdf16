// The host: loads the prefs, starts at the main menu or the scene named on the command line, and runs the
// commands read from standard input until its end, quit or Application.Quit.
using System;
using StandIn;
using UnityEngine;

PlayerPrefs.Load();
var commands = new Commands();
if (!commands.Start(args.Length > 0 ? args[0] : "MainMenu")) return 1;
for (string line; !commands.Done && (line = Console.ReadLine()) != null;)
	commands.Run(line);
PlayerPrefs.Save();
Engine.Flush();
return 0;
