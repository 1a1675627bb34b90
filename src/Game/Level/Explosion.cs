using UnityEngine;

namespace TordeRel
{
	// On a vehicle that can explode: tells its listeners when it does.
	public class Explosion : MonoBehaviour
	{
		public event System.Action Exploded;

		public void Explode()
		{
			if (Exploded != null)
			{
				Exploded();
			}
		}
	}
}
