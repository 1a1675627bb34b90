using UnityEngine;

/// <summary>
/// Receives what happens to the buttons below it: a Button hands its click, enter and exit to the ButtonHandler on
/// its own object or on its nearest ancestor.
/// </summary>
public abstract class ButtonHandler : MonoBehaviour
{
	public abstract void OnButtonPressed(Button button);

	public abstract void OnButtonEntered(Button button);

	public abstract void OnButtonExited(Button button);
}
