using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

// The bridge of the loaded level: BridgeJoint and BridgeLink components on child GameObjects, the building rules,
// the link being built (building UI), the undo log, saving and loading.
public class BridgeController : SingletonMonoBehaviour<BridgeController>
{
	public enum GraphicsQuality
	{
		Fastest,
		Fast,
		Good,
		Fantastic,
	}

	// Joint positions closer than this are the same joint.
	const float jointPositionTolerance = 0.01f;

	[Tooltip("Where joints may be placed, on the bridge plane (x, y).")]
	public Rect buildArea = new Rect(-10.0f, -5.0f, 20.0f, 15.0f);

	[Tooltip("The level's ground: no joint may be placed inside, except on the anchors.")]
	public Rect[] groundAreas = new Rect[0];

	[Tooltip("The level's grounded anchor joints.")]
	public Vector2[] anchorPositions = new Vector2[0];

	[Tooltip("How far from a point a joint is still picked (world units).")]
	public float jointPickDistance = 1.0f;

	[Tooltip("How far off a building-UI position may be and still grab a joint (world units).")]
	public float buildingUIGrabDistance = 0.5f;

	[Tooltip("The steepest rise over run a track link may have.")]
	public float maxTrackGradient = 0.5f;

	[Tooltip("The vehicles of the level, with their sounds.")]
	public VehicleSpecs[] vehicles = new VehicleSpecs[0];

	public event Action BridgeChanged;

	// The simulate button's state.
	public bool isSimulationRunning { get; set; }

	readonly List<BridgeJoint> joints = new List<BridgeJoint>();
	readonly List<BridgeLink> links = new List<BridgeLink>();

	// The link being built and its preview joints.
	bool isBuilding;
	BridgeLinkType buildingLinkType;
	BridgeLink buildingUILink;
	readonly List<BridgeJoint> buildingUIJoints = new List<BridgeJoint>();

	class UndoStep
	{
		public bool addLink;
		public Vector2 from;
		public Vector2 to;
		public BridgeLinkType linkType;
		public bool isTrack;
	}

	readonly List<List<UndoStep>> undoGroups = new List<List<UndoStep>>();
	List<UndoStep> openUndoGroup;
	int undoGroupDepth;

	protected override void Awake()
	{
		base.Awake();

		foreach (Vector2 anchorPosition in anchorPositions)
		{
			joints.Add(CreateJoint(anchorPosition, true, false));
		}
	}

	#region Queries

	public static GraphicsQuality GetGraphicsQuality()
	{
		string[] names = QualitySettings.names;
		int level = QualitySettings.GetQualityLevel();
		if (names.Length == 0)
		{
			return GraphicsQuality.Fantastic;
		}

		foreach (GraphicsQuality quality in Enum.GetValues(typeof(GraphicsQuality)))
		{
			if (names[level] == quality.ToString())
			{
				return quality;
			}
		}

		// Other level names: by the level's place among the levels.
		if (names.Length == 1)
		{
			return GraphicsQuality.Fantastic;
		}
		return (GraphicsQuality)((int)GraphicsQuality.Fantastic * level / (names.Length - 1));
	}

	public static bool AreJointPositionsTheSame(Vector2 a, Vector2 b)
	{
		return ArePositionsWithin(a, b, jointPositionTolerance);
	}

	// A link lies on the zero level (the road height) when both its ends do.
	public static bool IsOnZeroLevel(BridgeLinkSaveData link)
	{
		return Mathf.Abs(link.fromY) < jointPositionTolerance && Mathf.Abs(link.toY) < jointPositionTolerance;
	}

	public BridgeJoint GetJointAt(Vector2 position)
	{
		return FindJoint(joints.Concat(buildingUIJoints), position, jointPositionTolerance, null);
	}

	public bool GetNearestJointPosition(Vector2 planePosition, ref Vector2 jointPosition)
	{
		BridgeJoint nearest = null;
		float nearestDistance = jointPickDistance;
		foreach (BridgeJoint joint in joints.Concat(buildingUIJoints))
		{
			float distance = Vector2.Distance(joint.GetOriginalPos(), planePosition);
			if (distance <= nearestDistance)
			{
				nearest = joint;
				nearestDistance = distance;
			}
		}

		if (nearest == null)
		{
			return false;
		}
		jointPosition = nearest.GetOriginalPos();
		return true;
	}

	// The bridge's links (and the link being built) counted by material.
	public BridgeLinkCounter CountLinksByType()
	{
		var counter = new BridgeLinkCounter();
		foreach (BridgeLink link in links)
		{
			counter[link.LinkType]++;
		}
		if (isBuilding)
		{
			counter[buildingLinkType]++;
		}
		return counter;
	}

	#endregion

	#region Building rules

	// A joint may go inside the build area but not into the ground; the level's anchors are always fine.
	public bool CanAddLinkAtPosition(BridgeLinkType linkType, Vector2 position, bool isForBuildingUi, BridgeJoint ignoredJoint)
	{
		BridgeJoint joint = FindJoint(joints, position, GetPositionTolerance(isForBuildingUi), ignoredJoint);
		if (joint != null && joint.Grounded)
		{
			return true;
		}
		return IsInsideBuildArea(position) && !IsInGround(position);
	}

	// Both ends placeable, a non-zero length within the material's maximum, and no second link between the same
	// two joints (ignoredLink aside).
	public bool CanAddLink(BridgeLinkType linkType, Vector2 from, Vector2 to, bool isForBuildingUi, BridgeLink ignoredLink)
	{
		if (AreJointPositionsTheSame(from, to))
		{
			return false;
		}
		if (Vector2.Distance(from, to) > GetMaxLinkLength(linkType) + jointPositionTolerance)
		{
			return false;
		}
		if (!CanAddLinkAtPosition(linkType, from, isForBuildingUi, null) || !CanAddLinkAtPosition(linkType, to, isForBuildingUi, null))
		{
			return false;
		}

		float tolerance = GetPositionTolerance(isForBuildingUi);
		foreach (BridgeLink link in links)
		{
			if (link != ignoredLink && Connects(link, from, to, tolerance))
			{
				return false;
			}
		}
		return true;
	}

	// Track is laid on road links that are not too steep.
	public bool IsTrackLink(BridgeLinkSaveData linkSaveData)
	{
		if (linkSaveData.linkType != BridgeLinkType.Road)
		{
			return false;
		}
		float run = Mathf.Abs(linkSaveData.toX - linkSaveData.fromX);
		float rise = Mathf.Abs(linkSaveData.toY - linkSaveData.fromY);
		return run > jointPositionTolerance && rise <= run * maxTrackGradient;
	}

	static float GetMaxLinkLength(BridgeLinkType linkType)
	{
		switch (linkType)
		{
			case BridgeLinkType.Road:
			case BridgeLinkType.Wood:
				return 2.0f;
			case BridgeLinkType.Steel:
				return 3.0f;
			case BridgeLinkType.Cable:
				return 5.0f;
		}
		return 0.0f;
	}

	bool IsInsideBuildArea(Vector2 position)
	{
		return position.x >= buildArea.x && position.x <= buildArea.x + buildArea.width
			&& position.y >= buildArea.y && position.y <= buildArea.y + buildArea.height;
	}

	// Strictly inside: the ground's surface itself may be built on.
	bool IsInGround(Vector2 position)
	{
		foreach (Rect ground in groundAreas)
		{
			if (position.x > ground.x && position.x < ground.x + ground.width
				&& position.y > ground.y && position.y < ground.y + ground.height)
			{
				return true;
			}
		}
		return false;
	}

	// The building UI grabs joints with a coarser tolerance than the bridge itself keeps.
	float GetPositionTolerance(bool isForBuildingUi)
	{
		return isForBuildingUi ? buildingUIGrabDistance : jointPositionTolerance;
	}

	#endregion

	#region Editing

	// Adds a link between two grid positions, reusing the joints already there. addUndo records the step,
	// checkRules refuses (null) a link CanAddLink refuses, fireChangedEvent tells the bridge view.
	public BridgeLink AddLink(BridgeLinkType linkType, Vector2 from, Vector2 to, BuildTrackMode trackMode, bool addUndo, bool checkRules, bool fireChangedEvent)
	{
		if (checkRules && !CanAddLink(linkType, from, to, false, null))
		{
			return null;
		}

		BridgeJoint joint0 = GetOrCreateJoint(from, false);
		BridgeJoint joint1 = GetOrCreateJoint(to, false);
		bool isTrack = (trackMode == BuildTrackMode.Tracks || trackMode == BuildTrackMode.JointMovement)
			&& IsTrackLink(new BridgeLinkSaveData(linkType, from, to, trackMode));

		BridgeLink link = CreateLink(linkType, joint0, joint1, isTrack);
		joint0.AddLink(link);
		joint1.AddLink(link);
		links.Add(link);

		if (addUndo)
		{
			AddRemoveLinkUndoStep(from, to, isTrack);
		}
		if (fireChangedEvent)
		{
			FireBridgeChangedEvent();
		}
		return link;
	}

	// Removes a link and the joints it leaves without links (anchors stay).
	public void RemoveLink(BridgeLink link, bool addUndo)
	{
		if (link == null || !links.Contains(link))
		{
			return;
		}

		if (addUndo)
		{
			AddAddLinkUndoStep(link.GetJointPosition(0), link.GetJointPosition(1), link.LinkType, link.IsTrack);
		}

		links.Remove(link);
		for (int i = 0; i < 2; i++)
		{
			BridgeJoint joint = link.GetJoint(i);
			joint.RemoveLink(link);
			if (!joint.Grounded && joint.LinkCount == 0 && joints.Remove(joint))
			{
				Destroy(joint.gameObject);
			}
		}
		Destroy(link.gameObject);
	}

	public void FireBridgeChangedEvent()
	{
		if (BridgeChanged != null)
		{
			BridgeChanged();
		}
	}

	// The bridge's joint at the position, or a new one: a preview joint for the building UI, else a bridge joint.
	BridgeJoint GetOrCreateJoint(Vector2 position, bool isBuildingUIElement)
	{
		BridgeJoint joint = FindJoint(joints, position, jointPositionTolerance, null);
		if (joint == null)
		{
			joint = CreateJoint(position, false, isBuildingUIElement);
			(isBuildingUIElement ? buildingUIJoints : joints).Add(joint);
		}
		return joint;
	}

	BridgeJoint CreateJoint(Vector2 position, bool grounded, bool isBuildingUIElement)
	{
		var jointObject = new GameObject(isBuildingUIElement ? "BuildingUIJoint" : "Joint");
		jointObject.transform.SetParent(transform, false);
		BridgeJoint joint = jointObject.AddComponent<BridgeJoint>();
		joint.Initialize(position, grounded, isBuildingUIElement);
		return joint;
	}

	BridgeLink CreateLink(BridgeLinkType linkType, BridgeJoint joint0, BridgeJoint joint1, bool isTrack)
	{
		var linkObject = new GameObject("Link " + linkType);
		linkObject.transform.SetParent(transform, false);
		BridgeLink link = linkObject.AddComponent<BridgeLink>();
		link.Initialize(linkType, joint0, joint1, isTrack);
		return link;
	}

	static BridgeJoint FindJoint(IEnumerable<BridgeJoint> candidates, Vector2 position, float tolerance, BridgeJoint ignoredJoint)
	{
		foreach (BridgeJoint joint in candidates)
		{
			if (joint != ignoredJoint && ArePositionsWithin(joint.GetOriginalPos(), position, tolerance))
			{
				return joint;
			}
		}
		return null;
	}

	static bool ArePositionsWithin(Vector2 a, Vector2 b, float tolerance)
	{
		return Vector2.Distance(a, b) <= tolerance;
	}

	// The link runs between the two positions, either way round.
	static bool Connects(BridgeLink link, Vector2 a, Vector2 b, float tolerance)
	{
		Vector2 p0 = link.GetJointPosition(0);
		Vector2 p1 = link.GetJointPosition(1);
		return (ArePositionsWithin(p0, a, tolerance) && ArePositionsWithin(p1, b, tolerance))
			|| (ArePositionsWithin(p0, b, tolerance) && ArePositionsWithin(p1, a, tolerance));
	}

	#endregion

	#region Building UI

	public void CancelBuild()
	{
		isBuilding = false;
		DestroyAllBuildingUIElements();
	}

	public void DestroyAllBuildingUIElements()
	{
		if (buildingUILink != null)
		{
			Destroy(buildingUILink.gameObject);
			buildingUILink = null;
		}
		foreach (BridgeJoint joint in buildingUIJoints)
		{
			Destroy(joint.gameObject);
		}
		buildingUIJoints.Clear();
	}

	#endregion

	#region Undo

	// Steps added between StartUndoGroup and EndUndoGroup are undone together; a step outside a group is a group.
	public void StartUndoGroup()
	{
		if (undoGroupDepth == 0)
		{
			openUndoGroup = new List<UndoStep>();
		}
		undoGroupDepth++;
	}

	public void EndUndoGroup()
	{
		if (undoGroupDepth == 0)
		{
			return;
		}
		undoGroupDepth--;
		if (undoGroupDepth == 0)
		{
			if (openUndoGroup.Count > 0)
			{
				undoGroups.Add(openUndoGroup);
			}
			openUndoGroup = null;
		}
	}

	// Undoing it adds the link again.
	public void AddAddLinkUndoStep(Vector2 from, Vector2 to, BridgeLinkType linkType, bool isTrack)
	{
		AddUndoStep(new UndoStep { addLink = true, from = from, to = to, linkType = linkType, isTrack = isTrack });
	}

	// Undoing it removes the link again.
	public void AddRemoveLinkUndoStep(Vector2 from, Vector2 to, bool isTrack)
	{
		AddUndoStep(new UndoStep { addLink = false, from = from, to = to, isTrack = isTrack });
	}

	// Plays the last undo group back (the in-game undo button).
	public void Undo()
	{
		if (undoGroups.Count == 0)
		{
			return;
		}

		CancelBuild();

		List<UndoStep> group = undoGroups[undoGroups.Count - 1];
		undoGroups.RemoveAt(undoGroups.Count - 1);
		for (int i = group.Count - 1; i >= 0; i--)
		{
			UndoStep step = group[i];
			if (step.addLink)
			{
				AddLink(step.linkType, step.from, step.to, step.isTrack ? BuildTrackMode.Tracks : BuildTrackMode.Road, false, false, false);
			}
			else
			{
				RemoveLink(FindLink(step.from, step.to, step.isTrack), false);
			}
		}

		FireBridgeChangedEvent();
	}

	void AddUndoStep(UndoStep step)
	{
		StartUndoGroup();
		openUndoGroup.Add(step);
		EndUndoGroup();
	}

	BridgeLink FindLink(Vector2 from, Vector2 to, bool isTrack)
	{
		foreach (BridgeLink link in links)
		{
			if (link.IsTrack == isTrack && Connects(link, from, to, jointPositionTolerance))
			{
				return link;
			}
		}
		return null;
	}

	#endregion

	#region Save and load

	public void SaveBridge(string path)
	{
		var bridgeData = new BridgeSaveData();
		foreach (BridgeLink link in links)
		{
			bridgeData.Links.Add(new BridgeLinkSaveData(link.LinkType, link.GetJointPosition(0), link.GetJointPosition(1),
				link.IsTrack ? BuildTrackMode.Tracks : BuildTrackMode.Road));
		}
		BridgeSerializer.SerializeBridge(path, bridgeData);
	}

	public void LoadBridge(string path)
	{
		BridgeSaveData bridgeData;
		if (!BridgeSerializer.DeserializeBridge(path, out bridgeData))
		{
			Debug.LogWarning("Could not load the bridge " + path);
			return;
		}
		RebuildBridge(bridgeData);
	}

	public void LoadBridge(byte[] bytes)
	{
		BridgeSaveData bridgeData;
		bool serializeAfterConversion;
		if (!BridgeSerializer.DeserializeBridge(bytes, out bridgeData, out serializeAfterConversion))
		{
			Debug.LogWarning("Could not load the bridge data");
			return;
		}
		RebuildBridge(bridgeData);
	}

	// The loaded bridge replaces the built one (the anchors stay); the undo log starts afresh.
	void RebuildBridge(BridgeSaveData bridgeData)
	{
		CancelBuild();
		foreach (BridgeLink link in links.ToArray())
		{
			RemoveLink(link, false);
		}
		undoGroups.Clear();

		foreach (BridgeLinkSaveData link in bridgeData.Links)
		{
			AddLink(link.linkType, link.From, link.To, link.isTrack, false, false, false);
		}
		FireBridgeChangedEvent();
	}

	#endregion

	#region Vehicle sounds

	public void StopVehicleSounds()
	{
		foreach (VehicleSpecs vehicle in vehicles)
		{
			if (!string.IsNullOrEmpty(vehicle.startingSound))
			{
				AudioController.Stop(vehicle.startingSound);
			}
			if (!string.IsNullOrEmpty(vehicle.runningSound))
			{
				AudioController.Stop(vehicle.runningSound);
			}
		}
	}

	// Plays the exploded sound of the vehicle the transform belongs to (the vehicle is an instance of its prefab).
	public void PlayVehicleExplodedSound(Transform vehicleTransform)
	{
		for (Transform current = vehicleTransform; current != null; current = current.parent)
		{
			foreach (VehicleSpecs vehicle in vehicles)
			{
				if (vehicle.Prefab != null && current.name.StartsWith(vehicle.Prefab.name))
				{
					if (!string.IsNullOrEmpty(vehicle.explodedSound))
					{
						AudioController.Play(vehicle.explodedSound);
					}
					return;
				}
			}
		}
		Debug.LogWarning("No vehicle specs for the exploded vehicle " + vehicleTransform.name);
	}

	#endregion
}
