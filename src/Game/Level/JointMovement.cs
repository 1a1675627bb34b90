using System.Collections.Generic;
using UnityEngine;

// A joint being moved by JointMover: where it was, its links as they were and as they are.
public class JointMovement
{
	public class Link
	{
		public readonly bool isTrack;
		public readonly BridgeLinkType bridgeLinkType;
		public readonly Vector2 from;
		public readonly Vector2 to;

		public Link(bool isTrack, BridgeLinkType bridgeLinkType, Vector2 from, Vector2 to)
		{
			this.isTrack = isTrack;
			this.bridgeLinkType = bridgeLinkType;
			this.from = from;
			this.to = to;
		}
	}

	public Vector2 originalPosition;
	public List<Link> originalLinks;
	public BridgeJoint selectedJoint;
	public List<BridgeLink> links;
	public bool isMoving;
	public bool isValid;
}
