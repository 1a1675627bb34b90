using UnityEngine;

/// <summary>Instantiating prefabs under a parent.</summary>
public static class GameObjectHelper
{
	/// <summary>
	/// Clones prefab under parent. The clone keeps the prefab's local position, rotation and scale (relative to
	/// parent) unless they are given, and its clone name unless name is given. isActive says when it comes to life.
	/// </summary>
	public static GameObject Instantiate(GameObject prefab, Transform parent, Vector3? localPosition = null,
		Quaternion? localRotation = null, Vector3? localScale = null, string name = null,
		InstiantiateActive isActive = InstiantiateActive.Active)
	{
		GameObject clone;
		if (isActive == InstiantiateActive.BeforeStart && prefab.activeSelf)
		{
			prefab.SetActive(false);
			clone = Object.Instantiate(prefab);
			prefab.SetActive(true);
		}
		else
		{
			clone = Object.Instantiate(prefab);
		}

		Transform cloneTransform = clone.transform;
		cloneTransform.SetParent(parent, false);
		if (localPosition.HasValue)
		{
			cloneTransform.localPosition = localPosition.Value;
		}
		if (localRotation.HasValue)
		{
			cloneTransform.localRotation = localRotation.Value;
		}
		if (localScale.HasValue)
		{
			cloneTransform.localScale = localScale.Value;
		}
		if (name != null)
		{
			clone.name = name;
		}

		if (isActive == InstiantiateActive.BeforeStart)
		{
			clone.SetActive(true);
		}
		return clone;
	}
}
