using UnityEngine;

/// <summary>
/// A mesh button (an island of the world map): activeLook and inactiveLook are child objects of which one is shown;
/// SetActive also switches the button's collider, so an inactive island takes no clicks. An inactive or disabled
/// button shows the inactive look.
/// </summary>
public class AnimatedMeshButton : Button
{
	public GameObject activeLook;
	public GameObject inactiveLook;

	private bool isActive = true;

	public void SetActive(bool active)
	{
		isActive = active;
		ShowLook(active && isEnabled);
		GetComponent<Collider>().enabled = active;
	}

	protected override void SetVisualFeedback(Feedback feedback)
	{
		ShowLook(isActive && feedback != Feedback.Disabled);
	}

	private void ShowLook(bool active)
	{
		if (activeLook != null)
		{
			activeLook.SetActive(active);
		}
		if (inactiveLook != null)
		{
			inactiveLook.SetActive(!active);
		}
	}
}
