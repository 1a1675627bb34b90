using System;
using UnityEngine;
using TordeRel.WrappedSystemIO;

namespace TordeRel.CloudStorage
{
	// The files under the persistent data path (the local copy), mirrored to the cloud while it is available.
	// Callers pass full local paths; the cloud sees the same files by their path relative to the data folder.
	// LocalChanged tells whether the cloud got the change too.
	public class DualStorage
	{
		public event Action<bool> LocalChanged;

		readonly CloudContext context;

		public DualStorage(CloudContext context)
		{
			this.context = context;
		}

		public static string GetPersistentDataPath()
		{
			return Application.persistentDataPath;
		}

		internal static string ToLocalPath(string cloudPath)
		{
			return GetPersistentDataPath() + "/" + cloudPath;
		}

		internal static string ToCloudPath(string localPath)
		{
			string root = GetPersistentDataPath() + "/";
			if (!localPath.StartsWithFast(root))
			{
				throw new ArgumentException("CloudStorage: " + localPath + " is not under the persistent data path " + root);
			}
			return localPath.Substring(root.Length);
		}

		public bool FileExists(string path)
		{
			return File.Exists(path);
		}

		public byte[] ReadAllBytes(string path)
		{
			return File.ReadAllBytes(path);
		}

		public void DirectoryCreate(string path)
		{
			Directory.CreateDirectory(path);
		}

		public void WriteAllBytes(string path, byte[] bytes)
		{
			string cloudPath = ToCloudPath(path);
			File.WriteAllBytes(path, bytes);
			WriteTimes.Record(cloudPath, DateTime.UtcNow);
			OnLocalChanged(context.cloud.FileSystemIsAvailable
				&& context.Try("write " + cloudPath + " to the cloud", () => context.cloud.WriteAllBytes(cloudPath, bytes)));
		}

		public void FileDelete(string path)
		{
			if (!File.Exists(path))
			{
				return;
			}
			string cloudPath = ToCloudPath(path);
			File.Delete(path);
			WriteTimes.Record(cloudPath, DateTime.UtcNow);
			OnLocalChanged(context.cloud.FileSystemIsAvailable
				&& context.Try("delete " + cloudPath + " in the cloud", () => context.cloud.FileDelete(cloudPath)));
		}

		void OnLocalChanged(bool cloudKnows)
		{
			if (LocalChanged != null)
			{
				LocalChanged(cloudKnows);
			}
		}
	}
}
