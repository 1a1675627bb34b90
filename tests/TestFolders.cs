using System;
using System.IO;

// A fresh data folder for each test's game.
public static class TestFolders
{
	public static string NewDataFolder()
	{
		string path = Path.Combine(Path.GetTempPath(), "bridge-constructor-tests", Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(path);
		return path;
	}
}
