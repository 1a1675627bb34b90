using UnityEngine;

namespace TordeRel
{
	public static class TransformHelper
	{
		/// <summary>The first descendant of parent (depth first) with the given name, or null.</summary>
		public static Transform FindChild(Transform parent, string name)
		{
			GameObject descendant = parent.gameObject.FindChildWithName(name);
			return descendant != null ? descendant.transform : null;
		}
	}
}
