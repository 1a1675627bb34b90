using UnityEngine;

// A link of the bridge between two joints, of one material; road links may carry track.
public class BridgeLink : MonoBehaviour
{
	readonly BridgeJoint[] joints = new BridgeJoint[2];

	public BridgeLinkType LinkType { get; private set; }

	public bool IsTrack { get; private set; }

	public float Length { get; private set; }

	internal void Initialize(BridgeLinkType linkType, BridgeJoint joint0, BridgeJoint joint1, bool isTrack)
	{
		LinkType = linkType;
		joints[0] = joint0;
		joints[1] = joint1;
		IsTrack = isTrack;
		UpdateLength();
	}

	public BridgeJoint GetJoint(int index)
	{
		return joints[index];
	}

	public Vector2 GetJointPosition(int index)
	{
		return joints[index].GetOriginalPos();
	}

	// Follows the joints: the length, and the link's transform stretched between them.
	public void UpdateLength()
	{
		Vector2 from = GetJointPosition(0);
		Vector2 to = GetJointPosition(1);
		Vector2 direction = to - from;
		Length = direction.magnitude;

		transform.position = new Vector3((from.x + to.x) * 0.5f, (from.y + to.y) * 0.5f, 0.0f);
		transform.rotation = Quaternion.Euler(0.0f, 0.0f, Mathf.Atan2(direction.y, direction.x) * Mathf.Rad2Deg);
		transform.localScale = new Vector3(Length, 1.0f, 1.0f);
	}
}
