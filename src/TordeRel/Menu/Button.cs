using UnityEngine;

/// <summary>
/// A clickable object (Unity sends mouse messages to it through its collider). While the button is enabled
/// (isEnabled, the component enabled, and its collider, if it has one, enabled) a click, enter and exit are handed
/// to the ButtonHandler on its object or nearest ancestor; a disabled button shows its disabled look and does
/// nothing.
/// Each kind of button shows its state through SetVisualFeedback.
/// </summary>
public abstract class Button : MonoBehaviour
{
	public enum Feedback
	{
		Up,
		Over,
		Down,
		Disabled
	}

	private bool isEnabledValue = true;
	private bool isHovered;
	private bool isPressed;

	public bool isEnabled
	{
		get { return isEnabledValue; }
		set
		{
			isEnabledValue = value;
			if (!value)
			{
				isPressed = false;
			}
			SetVisualFeedback(CurrentFeedback);
		}
	}

	/// <summary>The look that belongs to the button's present state.</summary>
	protected Feedback CurrentFeedback
	{
		get
		{
			if (!isEnabledValue)
			{
				return Feedback.Disabled;
			}
			if (isPressed)
			{
				return Feedback.Down;
			}
			return isHovered ? Feedback.Over : Feedback.Up;
		}
	}

	/// <summary>Enabled, and clickable as in Unity: only through its collider while that is enabled.</summary>
	private bool IsReacting
	{
		get
		{
			Collider clickArea = GetComponent<Collider>();
			return isEnabledValue && enabled && (clickArea == null || clickArea.enabled);
		}
	}

	protected abstract void SetVisualFeedback(Feedback feedback);

	private void Start()
	{
		SetVisualFeedback(CurrentFeedback);
	}

	private void OnMouseDown()
	{
		if (!IsReacting)
		{
			return;
		}
		isPressed = true;
		SetVisualFeedback(CurrentFeedback);
	}

	private void OnMouseUp()
	{
		isPressed = false;
		if (IsReacting)
		{
			SetVisualFeedback(CurrentFeedback);
		}
	}

	private void OnMouseUpAsButton()
	{
		if (!IsReacting)
		{
			return;
		}
		isPressed = false;
		ShowAndHandOn(handler => handler.OnButtonPressed(this));
	}

	private void OnMouseEnter()
	{
		isHovered = true;
		if (!IsReacting)
		{
			return;
		}
		ShowAndHandOn(handler => handler.OnButtonEntered(this));
	}

	private void OnMouseExit()
	{
		isHovered = false;
		isPressed = false;
		if (!IsReacting)
		{
			return;
		}
		ShowAndHandOn(handler => handler.OnButtonExited(this));
	}

	/// <summary>Shows the present state and hands the event to the ButtonHandler in charge.</summary>
	private void ShowAndHandOn(System.Action<ButtonHandler> handOn)
	{
		SetVisualFeedback(CurrentFeedback);

		ButtonHandler handler = GetComponentInParent<ButtonHandler>();
		if (handler == null)
		{
			Debug.LogWarning(name + ": Button: no ButtonHandler on the button or its ancestors");
			return;
		}
		handOn(handler);
	}
}
