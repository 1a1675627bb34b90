// The level scenes "Region<r>Level<l>": one plain layout for every level. Two river banks (the ground) meet the zero
// level at the anchors (-1, 0) and (1, 0); the main camera looks at the bridge plane from the front, one world unit
// being 76.8 pixels on the 1024×768 screen with the plane's origin at the screen's centre.
using OldFingerGestures;
using UnityEngine;

public static partial class GameScenes
{
	static partial void ComposeLevel(int region, int level)
	{
		GameObject cameraObject = new GameObject("Main Camera");
		cameraObject.tag = "MainCamera";
		cameraObject.transform.position = new Vector3(0.0f, 0.0f, -10.0f);
		Camera camera = cameraObject.AddComponent<Camera>();
		camera.orthographic = true;
		camera.orthographicSize = 5.0f;

		BridgeController bridge = new GameObject("Bridge").AddComponent<BridgeController>();
		bridge.buildArea = new Rect(-6.0f, -4.0f, 12.0f, 10.0f);
		bridge.groundAreas = new Rect[] { new Rect(-6.0f, -4.0f, 5.0f, 4.0f), new Rect(1.0f, -4.0f, 5.0f, 4.0f) };
		bridge.anchorPositions = new Vector2[] { new Vector2(-1.0f, 0.0f), new Vector2(1.0f, 0.0f) };

		GameObject levelObject = new GameObject("Level");
		LevelController levelController = levelObject.AddComponent<LevelController>();
		levelController.budget = 10000;
		levelController.achievementPopup = Add<tk2dTextMesh>(levelObject, "AchievementPopup");
		levelObject.AddComponent<HintBridgeViewer>();

		GameObject input = new GameObject("Input");
		input.AddComponent<GameInputController>();
		input.AddComponent<Ingame>();

		GameObject jointMover = new GameObject("JointMover");
		jointMover.AddComponent<LongPressGestureRecognizer>();
		jointMover.AddComponent<JointSelector>();
		SetSerializedField(jointMover.AddComponent<JointMover>(), "minimumDragDistanceInCentimeters", 0.5f);

		new GameObject("GUI Gestures").AddComponent<DragGestureRecognizer>();

		// The parts written beside (GameScenes.Seasons.cs); only the Winterworld levels' bridge knows Santa Claus.
		ComposeSantaClausSprites();
		ComposeVehicleProgressSigns();
		ComposeLevelScenery();
		ComposeCheatGuiWithJointsPinner();
		if (RegionLoader.IsWinterworldRegion(region))
		{
			AddSantaClausVehicle(bridge);
		}
	}
}
