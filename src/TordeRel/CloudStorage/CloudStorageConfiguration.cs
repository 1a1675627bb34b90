using UnityEngine;

namespace TordeRel.CloudStorage
{
	// Sits next to CloudStorage and says which cloud it works with.
	public abstract class CloudStorageConfiguration : MonoBehaviour
	{
		public bool enableCloud;

		public abstract CloudContext Context { get; }
	}
}
