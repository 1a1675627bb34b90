using UnityEngine;

namespace BridgeConstructor
{
	/// <summary>
	/// Takes the colliders out of play while a window is open: SaveColliders remembers whether each was enabled and
	/// disables them all, RestoreColliders gives each (unless destroyed meanwhile) its remembered state back.
	/// </summary>
	public class ColliderSnapShot
	{
		private readonly Collider[] colliders;
		private readonly bool[] wasEnabled;

		public ColliderSnapShot(Collider[] colliders)
		{
			this.colliders = colliders;
			wasEnabled = new bool[colliders.Length];
		}

		public void SaveColliders()
		{
			for (int i = 0; i < colliders.Length; i++)
			{
				wasEnabled[i] = colliders[i].enabled;
				colliders[i].enabled = false;
			}
		}

		public void RestoreColliders()
		{
			for (int i = 0; i < colliders.Length; i++)
			{
				if (colliders[i] != null)
				{
					colliders[i].enabled = wasEnabled[i];
				}
			}
		}
	}
}
