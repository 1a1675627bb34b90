using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace TordeRel.CloudStorage
{
	// The cloud of a platform without one: never available and never changed, so the files stay local.
	public class UnavailableCloud : ICloud
	{
		public event Action<List<CloudChange>> FileSystemChanged;
		public event Action<bool> FileSystemAvailabilityChanged;

		public IEnumerator Initialize()
		{
			Debug.Log("UnavailableCloud: no cloud, the files stay local");
			yield break;
		}

		public bool FileSystemIsAvailable
		{
			get { return false; }
		}

		public bool canDetectChangesPerFile
		{
			get { return false; }
		}

		public List<string> GetFiles()
		{
			throw Unavailable();
		}

		public byte[] ReadAllBytes(string path)
		{
			throw Unavailable();
		}

		public void WriteAllBytes(string path, byte[] bytes)
		{
			throw Unavailable();
		}

		public void FileDelete(string path)
		{
			throw Unavailable();
		}

		static InvalidOperationException Unavailable()
		{
			return new InvalidOperationException("The cloud is not available.");
		}
	}
}
