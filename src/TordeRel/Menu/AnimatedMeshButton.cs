using UnityEngine;

/// <summary>
/// A mesh button (an island of the world map): activeLook and inactiveLook are child objects of which one is shown;
/// SetActive also switches the button's collider, so an inactive island takes no clicks. A disabled button shows
/// the inactive look.
/// </summary>
public class AnimatedMeshButton : Button
{
	public GameObject activeLook;
	public GameObject inactiveLook;

	public void SetActive(bool active)
	{
		ShowLook(active);
		GetComponent<Collider>().enabled = active;
	}

	protected override void SetVisualFeedback(Feedback feedback)
	{
		ShowLook(feedback != Feedback.Disabled);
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
