// The web server stand-in's start: dotnet run --project stubs/GameServer -- --port N
//   [--version V] [--country CC] [--moderator NAME]...
using System;
using System.Collections.Generic;
using System.Threading;

/// <summary>
/// Reads option pairs, starts the server, blocks forever; an unknown option exits with code 2.
/// </summary>
static class Program
{
	static int Main(string[] args)
	{
		int port = 8080;
		string version = null, country = "";
		List<string> moderators = new List<string>();
		for (int i = 0; i + 1 < args.Length; i += 2)
		{
			switch (args[i])
			{
				case "--port": port = int.Parse(args[i + 1]); break;
				case "--version": version = args[i + 1]; break;
				case "--country": country = args[i + 1]; break;
				case "--moderator": moderators.Add(args[i + 1]); break;
				default: Console.Error.WriteLine("unknown option " + args[i]); return 2;
			}
		}
		new WebServer(port, version, country, moderators).Start();
		Console.WriteLine("game web server on http://127.0.0.1:" + port + "/ (play with GAME_WEB_HOST=127.0.0.1:" + port + ")");
		Thread.Sleep(Timeout.Infinite);
		return 0;
	}
}
