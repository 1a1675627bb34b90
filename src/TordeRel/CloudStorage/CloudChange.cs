using System;

namespace TordeRel.CloudStorage
{
	// One change the cloud reports: the file's cloud path, what happened, and the cloud's write time if it knows it.
	public class CloudChange
	{
		public enum Change
		{
			Added,
			Changed,
			Removed
		}

		public string path;
		public Change change;
		public DateTime? time;
	}
}
