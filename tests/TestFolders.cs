using System;
using System.IO;

// A fresh data folder for each test's game; the folders of earlier runs are removed at the first call.
public static class TestFolders
{
	static readonly string root = Path.Combine(Path.GetTempPath(), "bridge-constructor-tests");

	static TestFolders()
	{
		if (Directory.Exists(root))
		{
			Directory.Delete(root, true);
		}
	}

	public static string NewDataFolder()
	{
		string path = Path.Combine(root, Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(path);
		return path;
	}
}
