using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>Visits an object and all its descendants.</summary>
public static class HierarchyTraverser
{
	/// <summary>Calls action for root and then, depth first, for every object below it.</summary>
	public static void Traverse(GameObject root, Action<GameObject> action)
	{
		action(root);

		List<GameObject> children = new List<GameObject>();
		foreach (Transform child in root.transform)
		{
			children.Add(child.gameObject);
		}
		foreach (GameObject child in children)
		{
			Traverse(child, action);
		}
	}
}
