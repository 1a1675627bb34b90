using System;
using System.Collections;
using System.Collections.Generic;

namespace TordeRel.CloudStorage
{
	// A cloud file system. Paths are relative to the cloud's root, with '/' between folders
	// (the local copy keeps the same layout under the persistent data path).
	public interface ICloud
	{
		event Action<List<CloudChange>> FileSystemChanged;
		event Action<bool> FileSystemAvailabilityChanged;

		IEnumerator Initialize();

		bool FileSystemIsAvailable { get; }
		bool canDetectChangesPerFile { get; }

		List<string> GetFiles();
		byte[] ReadAllBytes(string path);
		void WriteAllBytes(string path, byte[] bytes);
		void FileDelete(string path);
	}
}
