using UnityEngine;

namespace TordeRel
{
	public static class TransformHelper
	{
		/// <summary>The first descendant of parent (depth first) with the given name, or null.</summary>
		public static Transform FindChild(Transform parent, string name)
		{
			foreach (Transform child in parent)
			{
				if (child.name == name)
				{
					return child;
				}
				Transform descendant = FindChild(child, name);
				if (descendant != null)
				{
					return descendant;
				}
			}
			return null;
		}
	}
}
