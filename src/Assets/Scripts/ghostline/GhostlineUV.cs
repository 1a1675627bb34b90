/*
 * Draws a two-point line between this object and its child named End, with a scrolling texture.
 * Set shifts both ends slightly along z, places the line and the End child, and stretches the
 * texture to the line's length. The offset advances every frame from real time, so the texture
 * keeps scrolling even when game time is paused.
 */
using UnityEngine;

public class GhostlineUV : MonoBehaviour 
{
	public float speed = 1f;
	public float textureScaleFactor = 1f;
	
	private LineRenderer _line;
	private Transform _end;
	
	void Awake()
	{
		_line = GetComponent<LineRenderer>();
		_end = transform.FindChild("End");
		
		UpdateTextureOffset();
	}
	
	void SetTextureScale()
	{
		Vector2 scale = _line.material.mainTextureScale;
		scale.x = Vector3.Distance(transform.position, _end.position) / 2 / textureScaleFactor;
		_line.material.mainTextureScale = scale;
	}
	
	// Update is called once per frame
	void Update () 
	{
		UpdateTextureOffset();
	}
	
	void UpdateTextureOffset()
	{
		// With speed 0.5 at 3.4 seconds, 1.7 wraps to 0.7; the modulo keeps the offset between 0
		// and 1.
		_line.material.mainTextureOffset = new Vector2((Time.realtimeSinceStartup * speed) % 1f, 0);
	}
	
	public void Set(Vector3 start, Vector3 end)
	{
        float offset = 0.125f;
        start.z = start.z + offset;
        end.z = end.z + offset;
		_line.SetPosition(0, start);
		_line.SetPosition(1, end);
		
		transform.position = start;
		_end.transform.position = end;
		
		SetTextureScale();
	}
}
