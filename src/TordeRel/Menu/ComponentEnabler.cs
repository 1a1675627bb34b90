using UnityEngine;

/// <summary>Switches components of one object on or off.</summary>
public static class ComponentEnabler
{
	/// <summary>Enables or disables every component of type T on the object.</summary>
	public static void SetEnabled<T>(GameObject gameObject, bool isEnabled) where T : Behaviour
	{
		foreach (T component in gameObject.GetComponents<T>())
		{
			component.enabled = isEnabled;
		}
	}

	/// <summary>Shows or hides the object's renderers.</summary>
	public static void SetEnabledRenderer(GameObject gameObject, bool isEnabled)
	{
		foreach (Renderer visual in gameObject.GetComponents<Renderer>())
		{
			visual.enabled = isEnabled;
		}
	}
}
