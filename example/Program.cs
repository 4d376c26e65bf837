// The host's part: builds the named scene as Unity would load it, then drives frames from the
// commands typed on standard input.
using System;
using UnityEngine;

public static class Program
{
	public static int Main (string[] args) {
		if (args.Length < 1 || !Scenes.Has (args[0])) {
			Console.WriteLine ("usage: dotnet run --project example -- SCENE < example/play/SCENE.txt");
			Console.WriteLine ("scenes: " + string.Join (", ", Scenes.Names));
			return 1;
		}
		Scenes.Load (args[0]);
		new CommandReader (Console.Out).Run (Console.In);
		return 0;
	}
}
