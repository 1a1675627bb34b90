// The world map scene: the map's handler and mover with the world, back, URL and score buttons, the message box
// prefabs, the global score label, the two movement hooks (one child per world) and per world its region islands.
using System;
using UnityEngine;

public static partial class GameScenes
{
	public const float WorldMapWorldDistance = 2000f;

	static partial void ComposeWorldMap()
	{
		GameObject map = new GameObject("WorldMap");
		tk2dSpriteCollectionData sprites = AddSpriteCollection(map);
		// The mover first: the handler's Awake reads the world the mover has set.
		map.AddComponent<WorldMapMover>();
		WorldMapButtonHandler handler = map.AddComponent<WorldMapButtonHandler>();
		handler.globalScoreLabel = AddLabel(map, "GlobalScoreLabel");
		handler.backButton = AddSpriteButton(map, "BackButton", sprites);
		handler.defaultWorldMapButton = AddSpriteButton(map, "DefaultWorldMapButton", sprites);
		handler.dlc1WorldMapButton = AddSpriteButton(map, "Dlc1WorldMapButton", sprites);
		handler.dlc2TrainsWorldMapButton = AddSpriteButton(map, "Dlc2TrainsWorldMapButton", sprites);
		handler.winterworldMapButton = AddSpriteButton(map, "WinterworldMapButton", sprites);
		handler.easterworldMapButton = AddSpriteButton(map, "EasterworldMapButton", sprites);
		AddSpriteButton(map, "ScoreButton", sprites);
		SpriteButton urlButton = AddSpriteButton(map, "URLButton", sprites);
		urlButton.gameObject.AddComponent<MeshRenderer>();
		AddLabel(urlButton.gameObject, "URLLabel").gameObject.AddComponent<URLLabel>();
		handler.messageBoxPrefab = CreateMessageBoxPrefab("MessageBox", sprites);
		handler.finishedMessageBoxPrefab = CreateMessageBoxPrefab("FinishedMessageBox", sprites);

		GameObject worldHook = new GameObject("WorldMovementHook");
		worldHook.transform.parent = map.transform;
		GameObject worldNameHook = new GameObject("WorldNameMovementHook");
		worldNameHook.transform.parent = map.transform;
		int[][] worldRegions = { new[] { 0, 1, 2, 3, 4 }, new[] { 5, 6, 7 }, new[] { 10, 11, 12 }, new[] { 8 }, new[] { 9 } };
		foreach (PersistentProfile.World world in Enum.GetValues(typeof(PersistentProfile.World)))
		{
			Vector3 place = new Vector3((int)world * WorldMapWorldDistance, 0f, 0f);
			GameObject worldObject = new GameObject(world.ToString());
			worldObject.transform.parent = worldHook.transform;
			worldObject.transform.localPosition = place;
			AddLabel(worldNameHook, world.ToString()).transform.localPosition = place;
			ComposeWorldRegions(worldObject, worldRegions[(int)world]);
		}
	}

	// A world's islands: one AnimatedMeshButton "Region<r>Button" a region, with its active and inactive looks,
	// its mesh collider, and its name and percentage labels.
	static void ComposeWorldRegions(GameObject worldObject, int[] regions)
	{
		WorldButtonHandler handler = worldObject.AddComponent<WorldButtonHandler>();
		handler.baseRegion = regions[0];
		handler.hundredPercentColor = new Color(1f, 0.8f, 0f, 1f);
		handler.regionButtons = new WorldButtonHandler.LabeledButton[regions.Length];
		for (int i = 0; i < regions.Length; ++i)
		{
			AnimatedMeshButton island = Add<AnimatedMeshButton>(worldObject, RegionLoader.regionPrefix + regions[i] + "Button");
			island.gameObject.AddComponent<MeshCollider>();
			island.activeLook = Add<MeshRenderer>(island.gameObject, "ActiveLook").gameObject;
			island.inactiveLook = Add<MeshRenderer>(island.gameObject, "InactiveLook").gameObject;
			handler.regionButtons[i] = new WorldButtonHandler.LabeledButton
			{
				button = island,
				label = AddLabel(island.gameObject, "Label"),
				percentageLabel = AddLabel(island.gameObject, "PercentageLabel")
			};
		}
	}

	// The message window prefab: its text and the OK button the map's handler closes it with.
	static GameObject CreateMessageBoxPrefab(string name, tk2dSpriteCollectionData sprites)
	{
		GameObject box = EngineHost.CreatePrefab(name);
		box.AddComponent<MessageBox>();
		AddLabel(box, "Text");
		AddSpriteButton(box, "OKButton", sprites);
		return box;
	}

	static tk2dTextMesh AddLabel(GameObject parent, string name)
	{
		tk2dTextMesh label = Add<tk2dTextMesh>(parent, name);
		label.gameObject.AddComponent<MeshRenderer>();
		return label;
	}
}
