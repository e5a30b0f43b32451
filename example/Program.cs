// Starts a level as the main menu would, then reads commands from standard input until it ends or the main menu shows.
using System;

public static class Program
{
	static void Main(string[] args)
	{
		var script = args.Length > 0 ? args[0] : "GamePlay";
		int level = 1;
		if ((script != "CarControl" && script != "GamePlay") || (args.Length > 1 && !int.TryParse(args[1], out level)))
		{
			Console.WriteLine("usage: dotnet run --project example -- [CarControl|GamePlay] [level]");
			return;
		}
		var scene = LevelScene.Play(script, level);
		Console.WriteLine(scene.State());
		string line;
		while (scene != null && (line = Console.ReadLine()) != null)
		{
			scene = scene.Do(line);
			if (scene != null)
				Console.WriteLine(scene.State());
		}
	}
}
