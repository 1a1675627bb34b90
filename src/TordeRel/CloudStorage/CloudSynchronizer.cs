using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using TordeRel.WrappedSystemIO;

namespace TordeRel.CloudStorage
{
	// Brings the local copy (under the persistent data path) and the cloud together, one file per frame.
	public class CloudSynchronizer
	{
		public enum Mode
		{
			// The local copy is brought up to date without discarding anything: the cloud's files come in
			// where the local copy lacks them or differs, local files the cloud lacks go up. Without a
			// cloud the local files are used as they are. Local changes the cloud missed are never synchronized
			// this way: CloudStorage lets the player decide first.
			Locally,
			// The cloud becomes an exact copy of the local files.
			ResetCloudWithLocal,
			// The local files become an exact copy of the cloud.
			ResetLocalWithCloud
		}

		public event Action<float> ProgressChanged;

		readonly CloudContext context;

		public CloudSynchronizer(CloudContext context)
		{
			this.context = context;
		}

		public IEnumerator Synchronize(Mode mode)
		{
			Debug.Log("CloudSynchronizer: Synchronizing " + mode);
			OnProgressChanged(0f);

			ICloud cloud = context.cloud;
			if (!cloud.FileSystemIsAvailable)
			{
				if (mode != Mode.Locally)
				{
					Debug.LogWarning("CloudSynchronizer: The cloud is not available, " + mode + " keeps the local files as they are");
				}
				OnProgressChanged(1f);
				yield break;
			}

			List<string> localFiles = GetLocalFiles(DualStorage.GetPersistentDataPath() + "/").Where(path => !IsHidden(path)).ToList();
			List<string> cloudFiles = null;
			if (!context.Try("list the cloud's files", () => cloudFiles = cloud.GetFiles().Where(path => !IsHidden(path)).ToList()))
			{
				Debug.LogWarning("CloudSynchronizer: " + mode + " keeps the local files as they are");
				OnProgressChanged(1f);
				yield break;
			}

			var steps = new List<Action>();
			switch (mode)
			{
				case Mode.Locally:
					foreach (string path in cloudFiles)
					{
						steps.Add(() => Download(path, true));
					}
					foreach (string path in localFiles.Except(cloudFiles))
					{
						steps.Add(() => Upload(path));
					}
					break;
				case Mode.ResetCloudWithLocal:
					foreach (string path in localFiles)
					{
						steps.Add(() => Upload(path));
					}
					foreach (string path in cloudFiles.Except(localFiles))
					{
						steps.Add(() => DeleteInCloud(path));
					}
					break;
				case Mode.ResetLocalWithCloud:
					foreach (string path in cloudFiles)
					{
						steps.Add(() => Download(path, false));
					}
					foreach (string path in localFiles.Except(cloudFiles))
					{
						steps.Add(() => DeleteLocally(path));
					}
					break;
			}

			for (int i = 0; i < steps.Count; i++)
			{
				steps[i]();
				OnProgressChanged((float)(i + 1) / steps.Count);
				yield return null;
			}
			if (steps.Count == 0)
			{
				OnProgressChanged(1f);
			}
			Debug.Log("CloudSynchronizer: " + mode + " done, " + steps.Count + " files looked at");
		}

		// The files under localPath and its folders, as paths relative to localPath with '/' between folders.
		public List<string> GetLocalFiles(string localPath)
		{
			var files = new List<string>();
			if (Directory.Exists(localPath))
			{
				foreach (string file in System.IO.Directory.GetFiles(localPath, "*", System.IO.SearchOption.AllDirectories))
				{
					files.Add(System.IO.Path.GetRelativePath(localPath, file).Replace('\\', '/'));
				}
			}
			files.Sort(StringComparer.Ordinal);
			return files;
		}

		// Hidden files (a name starting with '.') belong to the system, not to the game.
		static bool IsHidden(string path)
		{
			return ("/" + path).Contains("/.");
		}

		void Upload(string path)
		{
			byte[] bytes = File.ReadAllBytes(DualStorage.ToLocalPath(path));
			if (context.Try("write " + path + " to the cloud", () => context.cloud.WriteAllBytes(path, bytes)))
			{
				WriteTimes.Record(path, DateTime.UtcNow);
			}
		}

		// Writes the cloud's copy of the file locally; onlyIfDifferent leaves a local file with the same bytes alone.
		void Download(string path, bool onlyIfDifferent)
		{
			byte[] bytes = null;
			if (!context.Try("read " + path + " from the cloud", () => bytes = context.cloud.ReadAllBytes(path)))
			{
				return;
			}
			string localPath = DualStorage.ToLocalPath(path);
			if (onlyIfDifferent && File.Exists(localPath) && File.ReadAllBytes(localPath).SequenceEqual(bytes))
			{
				return;
			}
			Directory.CreateDirectory(System.IO.Path.GetDirectoryName(localPath));
			File.WriteAllBytes(localPath, bytes);
			WriteTimes.Record(path, DateTime.UtcNow);
		}

		void DeleteInCloud(string path)
		{
			if (context.Try("delete " + path + " in the cloud", () => context.cloud.FileDelete(path)))
			{
				WriteTimes.Record(path, DateTime.UtcNow);
			}
		}

		void DeleteLocally(string path)
		{
			File.Delete(DualStorage.ToLocalPath(path));
			WriteTimes.Record(path, DateTime.UtcNow);
		}

		void OnProgressChanged(float progress)
		{
			if (ProgressChanged != null)
			{
				ProgressChanged(progress);
			}
		}
	}
}
