namespace TordeRel.WrappedSystemIO
{
	// The file calls of the framework, handed on to System.IO.
	public static class File
	{
		public static bool Exists(string path)
		{
			return System.IO.File.Exists(path);
		}

		public static void Delete(string path)
		{
			System.IO.File.Delete(path);
		}

		public static byte[] ReadAllBytes(string path)
		{
			return System.IO.File.ReadAllBytes(path);
		}

		public static void WriteAllBytes(string path, byte[] bytes)
		{
			System.IO.File.WriteAllBytes(path, bytes);
		}
	}

	// The directory calls of the framework, handed on to System.IO.
	public static class Directory
	{
		public static bool Exists(string path)
		{
			return System.IO.Directory.Exists(path);
		}

		public static void CreateDirectory(string path)
		{
			System.IO.Directory.CreateDirectory(path);
		}
	}
}
