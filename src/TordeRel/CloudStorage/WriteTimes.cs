using System;
using System.Collections.Generic;

namespace TordeRel.CloudStorage
{
	// When we last wrote (or deleted) each file, so that the cloud's reports can be told apart from our own
	// writes and bulk changes can be compared by write time. Paths are cloud paths; the times are kept per
	// data folder.
	public static class WriteTimes
	{
		static readonly Dictionary<string, DateTime> writeTimes = new Dictionary<string, DateTime>();

		public static bool TryGetWriteTime(string path, out DateTime writeTime)
		{
			return writeTimes.TryGetValue(DualStorage.ToLocalPath(path), out writeTime);
		}

		internal static void Record(string path, DateTime writeTime)
		{
			writeTimes[DualStorage.ToLocalPath(path)] = writeTime;
		}
	}
}
