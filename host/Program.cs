// The start: does Unity's part for the entry scene. It composes the entry scene with the game's real classes and runs
// frames until Application.Quit or the frame limit.
//   dotnet run --project host -- [--data <folder>] [--frames <count>]
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Program
{
	public static int Main(string[] args)
	{
		string dataPath = null;
		int frames = 600;
		for (int i = 0; i + 1 < args.Length; i += 2)
		{
			switch (args[i])
			{
				case "--data":
					dataPath = args[i + 1];
					break;
				case "--frames":
					frames = int.Parse(args[i + 1]);
					break;
				default:
					Console.Error.WriteLine("Unknown option " + args[i]);
					return 2;
			}
		}

		GameScenes.Start(dataPath);
		int frame = 0;
		while (!EngineHost.IsQuitRequested && frame < frames)
		{
			EngineHost.RunFrame();
			++frame;
		}
		Console.WriteLine("Ran " + frame + " frames; active scene '" + SceneManager.GetActiveScene().name
			+ "'; data folder " + Application.persistentDataPath);
		return 0;
	}
}
