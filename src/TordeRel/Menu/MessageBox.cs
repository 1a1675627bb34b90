using UnityEngine;

/// <summary>
/// A message window: its text is shown through the tk2dTextMesh on its object or its children. Its OK button is a
/// button below it, handled by the ButtonHandler the box is placed under.
/// </summary>
public class MessageBox : MonoBehaviour
{
	private string message;

	public string text
	{
		get { return message; }
		set
		{
			message = value;
			tk2dTextMesh label = GetComponentInChildren<tk2dTextMesh>();
			label.text = value;
			label.Commit();
		}
	}
}
