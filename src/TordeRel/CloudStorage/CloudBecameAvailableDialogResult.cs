namespace TordeRel.CloudStorage
{
	// The player's answer when the cloud became available while the local files had changes it does not know.
	public class CloudBecameAvailableDialogResult
	{
		public enum Value
		{
			UseLocal,
			UseICloud
		}

		public Value value;
	}
}
