using UnityEngine;

/// <summary>
/// An initialising behaviour that can show or hide its object: SetVisible switches the renderers and colliders of
/// the object and of all its children, so hidden it is neither seen nor clicked.
/// </summary>
public class Visibility : InitializationBehaviour
{
	protected void SetVisible(bool isVisible)
	{
		foreach (Renderer visual in GetComponentsInChildren<Renderer>(true))
		{
			visual.enabled = isVisible;
		}
		foreach (Collider clickArea in GetComponentsInChildren<Collider>(true))
		{
			clickArea.enabled = isVisible;
		}
	}
}
