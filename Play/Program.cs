// The start: plays the Unity player's part. It registers the game's scenes, loads the first one and runs
// frames, reading one command a line from standard input (see README.md).
using System;
using System.Globalization;
using UnityEngine;

static class Program
{
	const string Help = "commands: show | click TEXT | type N TEXT | key K | hold K | release K | wheel N | wait SECONDS | frames N | prefs [KEY=VALUE] | objects | quit";

	static string lastLine;
	static int repeats;

	// The log as it happens; a line said again and again is shown once with its count, as Unity's console collapses it.
	static void Print(string line)
	{
		if (line == lastLine) { repeats++; return; }
		Collapse();
		Console.WriteLine(line);
		lastLine = line;
	}

	static void Collapse()
	{
		if (repeats > 0) Console.WriteLine("  (the line above " + repeats + " more times)");
		repeats = 0;
		lastLine = null;
	}

	static int Main(string[] args)
	{
		StandIn.Output = Print;
		Scenes.Register();
		string first = args.Length > 0 ? args[0] : "SelectRegion";
		// "prefs KEY=VALUE" lines before any other command are prefs kept from an earlier run: the first
		// scene starts after them.
		bool started = false;
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			if (!started && !line.Trim().StartsWith("prefs ")) { started = true; StandIn.LoadScene(first); }
			line = line.Trim();
			if (line.Length == 0 || line.StartsWith("#")) continue;
			Collapse();
			if (Console.IsInputRedirected) Console.WriteLine("> " + line);
			int space = line.IndexOf(' ');
			string cmd = space < 0 ? line : line.Substring(0, space);
			string arg = space < 0 ? "" : line.Substring(space + 1).Trim();
			try
			{
				if (cmd == "quit") break;
				Run(cmd, arg);
				Collapse();
			}
			catch (Exception e) when (e is FormatException || e is ArgumentException)
			{
				Console.WriteLine(e.Message);
				Console.WriteLine(Help);
			}
		}
		if (!started) StandIn.LoadScene(first);
		return 0;
	}

	static void Run(string cmd, string arg)
	{
		switch (cmd)
		{
			case "show": Console.Write(StandIn.Show()); break;
			case "click":
				if (!StandIn.Click(arg) && !StandIn.ClickObject(arg)) Console.WriteLine("no enabled button or object in view \"" + arg + "\"");
				break;
			case "type":
				{
					int space = arg.IndexOf(' ');
					int n = int.Parse(space < 0 ? arg : arg.Substring(0, space));
					if (!StandIn.Type(n, space < 0 ? "" : arg.Substring(space + 1))) Console.WriteLine("control " + n + " is not an enabled text field");
					break;
				}
			case "key": StandIn.Key(StandIn.ParseKey(arg)); break;
			case "hold": StandIn.Hold(StandIn.ParseKey(arg)); StandIn.Frame(); break;
			case "release": StandIn.Release(StandIn.ParseKey(arg)); StandIn.Frame(); break;
			case "wheel": StandIn.Wheel(float.Parse(arg, CultureInfo.InvariantCulture)); break;
			case "wait": StandIn.Wait(float.Parse(arg, CultureInfo.InvariantCulture)); break;
			case "frames": StandIn.Frames(int.Parse(arg)); break;
			case "prefs":
				{
					// "prefs KEY=VALUE" saves a string, as the game's prefs from an earlier run would hold it.
					int eq = arg.IndexOf('=');
					if (eq > 0) PlayerPrefs.SetString(arg.Substring(0, eq).Trim(), arg.Substring(eq + 1).Trim());
					else Console.Write(StandIn.Prefs());
					break;
				}
			case "objects": Console.Write(StandIn.Objects()); break;
			default: Console.WriteLine(Help); break;
		}
	}
}
