// Stand-in for 2D Toolkit's (Unikron Software) tk2dTextMesh: text and colour are set, Commit() builds the shown mesh.
using UnityEngine;

public class tk2dTextMesh : MonoBehaviour
{
	[SerializeField] string _text;
	[SerializeField] Color _color = Color.white;
	bool needsCommit = true;
	string meshText;
	Color meshColor;

	public string text
	{
		get { return _text; }
		set
		{
			_text = value;
			needsCommit = true;
		}
	}

	public Color color
	{
		get { return _color; }
		set
		{
			_color = value;
			needsCommit = true;
		}
	}

	public void Commit()
	{
		if (needsCommit)
		{
			meshText = _text;
			meshColor = _color;
			needsCommit = false;
		}
	}
}
