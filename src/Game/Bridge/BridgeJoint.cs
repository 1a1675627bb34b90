using System.Collections.Generic;
using UnityEngine;

// A joint of the bridge: where links meet. Grounded joints are the level's anchors; building-UI joints are the
// preview ends of the link being built.
public class BridgeJoint : MonoBehaviour
{
	// The cheat GUI's "Pin Joints" toggle (JointsPinner).
	public static bool pinAllJoints;

	Vector2 originalPosition;
	readonly List<BridgeLink> links = new List<BridgeLink>();

	public bool Grounded { get; private set; }

	public bool IsBuildingUIElement { get; private set; }

	internal int LinkCount
	{
		get { return links.Count; }
	}

	internal void Initialize(Vector2 position, bool grounded, bool isBuildingUIElement)
	{
		Grounded = grounded;
		IsBuildingUIElement = isBuildingUIElement;
		SetOriginalPosition(position);
	}

	// The joint's place on the building grid (the simulation moves the transform, not this).
	public Vector2 GetOriginalPos()
	{
		return originalPosition;
	}

	public void SetOriginalPosition(Vector2 position)
	{
		originalPosition = position;
		transform.position = new Vector3(position.x, position.y, 0.0f);
	}

	// A copy: the caller may keep it while links are removed from the joint.
	public List<BridgeLink> GetLinks()
	{
		return new List<BridgeLink>(links);
	}

	internal void AddLink(BridgeLink link)
	{
		links.Add(link);
	}

	internal void RemoveLink(BridgeLink link)
	{
		links.Remove(link);
	}
}
