using UnityEngine;

/// <summary>
/// A button that shows its state with the sprites named in up, over, down and disabled on the tk2d sprite of its
/// object (a state without a sprite name shows up). Toggled on, it shows the toggled look: the same sprite names
/// with "_toggled" appended (e.g. "buttons_music_normal_toggled").
/// </summary>
public class SpriteButton : Button
{
	private const string toggledSuffix = "_toggled";

	public string up;
	public string over;
	public string down;
	public string disabled;

	private bool isToggledOn;

	public void SetToggledOn(bool toggledOn)
	{
		isToggledOn = toggledOn;
		SetVisualFeedback(CurrentFeedback);
	}

	protected override void SetVisualFeedback(Feedback feedback)
	{
		string spriteName;
		switch (feedback)
		{
			case Feedback.Over:
				spriteName = over;
				break;
			case Feedback.Down:
				spriteName = down;
				break;
			case Feedback.Disabled:
				spriteName = disabled;
				break;
			default:
				spriteName = up;
				break;
		}
		if (string.IsNullOrEmpty(spriteName))
		{
			spriteName = up;
		}
		if (isToggledOn)
		{
			spriteName += toggledSuffix;
		}
		GetComponent<tk2dBaseSprite>().SetSprite(spriteName);
	}
}
