using ProtoBuf;
using UnityEngine;

// One link of a saved bridge: its material, its two grid positions and its track mode.
[ProtoContract]
public class BridgeLinkSaveData
{
	[ProtoMember(1)]
	public BridgeLinkType linkType;

	[ProtoMember(2)]
	public float fromX;

	[ProtoMember(3)]
	public float fromY;

	[ProtoMember(4)]
	public float toX;

	[ProtoMember(5)]
	public float toY;

	[ProtoMember(6)]
	public BuildTrackMode isTrack;

	BridgeLinkSaveData()
	{
	}

	public BridgeLinkSaveData(BridgeLinkType linkType, Vector2 from, Vector2 to, BuildTrackMode trackMode)
	{
		this.linkType = linkType;
		fromX = from.x;
		fromY = from.y;
		toX = to.x;
		toY = to.y;
		isTrack = trackMode;
	}

	public Vector2 From
	{
		get { return new Vector2(fromX, fromY); }
	}

	public Vector2 To
	{
		get { return new Vector2(toX, toY); }
	}
}
