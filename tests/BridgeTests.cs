using System.Collections.Generic;
using System.IO;
using System.Linq;
using ProtoBuf;
using TordeRel.CloudStorage;
using UnityEngine;
using Xunit;

public class BridgeTests
{
	// Built as the player builds: two road links between the anchors sharing the joint (0, 0), a steel post to (0, 1).
	public static string[] BuildSmallBridge(BridgeController bridge)
	{
		Build(bridge, BridgeLinkType.Road, -1, 0, 0, 0);
		Build(bridge, BridgeLinkType.Road, 0, 0, 1, 0);
		Build(bridge, BridgeLinkType.Steel, 0, 0, 0, 1);
		EngineHost.RunFrame();
		return Links(bridge);
	}

	static BridgeLink Build(BridgeController bridge, BridgeLinkType type, float fromX, float fromY, float toX, float toY)
	{
		return bridge.AddLink(type, new Vector2(fromX, fromY), new Vector2(toX, toY), BuildTrackMode.Normal, true, true, true);
	}

	public static string[] Links(BridgeController bridge)
	{
		return bridge.GetComponentsInChildren<BridgeLink>()
			.Select(link => link.LinkType + " " + link.GetJointPosition(0) + link.GetJointPosition(1) + (link.IsTrack ? " track" : ""))
			.OrderBy(text => text).ToArray();
	}

	[Fact]
	public void ABridgeSavedToASlotAndAutosavedIsScannedAndLoadedBack()
	{
		BridgeController bridge = TestGame.StartLevel(0, 0);
		string[] built = BuildSmallBridge(bridge);
		Assert.Equal(3, bridge.GetJointAt(Vector2.zero).GetLinks().Count);
		SavegameController savegames = SavegameController.Instance;

		savegames.CreateSavegame(0, 0, 2);
		savegames.CreateAutosave(0, 0);
		Assert.Equal(new[] { false, false, true, false, false }, savegames.ScanSavegames(0, 0));
		Assert.True(savegames.HasAutosave(0, 0));

		bridge.RemoveLink(bridge.GetJointAt(new Vector2(0, 1)).GetLinks()[0], true);
		EngineHost.RunFrame();
		Assert.Equal(2, Links(bridge).Length);
		savegames.LoadSavegame(0, 0, 2);
		EngineHost.RunFrame();
		Assert.Equal(built, Links(bridge));
		Assert.DoesNotContain(EngineHost.Log, line => line.StartsWith("Warning: ") || line.StartsWith("Error: "));
	}

	[Fact]
	public void ABridgeThatCannotBeSerializedIsReportedUnsavedAndNothingIsWritten()
	{
		string path = TestFolders.NewDataFolder() + "/Broken.bridge";
		BridgeSaveData bridge = new BridgeSaveData();
		bridge.Links.Add(null);

		Assert.False(BridgeSerializer.SerializeBridge(path, bridge));
		Assert.False(File.Exists(path));
	}

	[Theory]
	[InlineData("slot")]
	[InlineData("autosave")]
	[InlineData("default")] // the shipped default bridge of Region0Level0 is the small bridge
	public void LoadingWithTheSceneRestoresTheBridgeOnceTheLevelIsLoaded(string savegame)
	{
		int level = savegame == "default" ? 0 : 1;
		BridgeController bridge = TestGame.StartLevel(0, level);
		string[] built = BuildSmallBridge(bridge);
		List<string> loaded = TestGame.RecordLoadedScenes();

		if (savegame == "autosave")
		{
			SavegameController.Instance.CreateAutosave(0, 1);
			SavegameController.Instance.LoadAutosaveWithScene(0, 1);
		}
		else if (savegame == "slot")
		{
			SavegameController.Instance.CreateSavegame(0, 1, 2);
			SavegameController.Instance.LoadSavegameWithScene(0, 1, 2);
		}
		else
		{
			Assert.False(SavegameController.Instance.HasDefaultSavegame(0, 1));
			Assert.True(SavegameController.Instance.HasDefaultSavegame(0, 0));
			SavegameController.Instance.LoadDefaultSaveWithScene(0, 0);
		}
		EngineHost.RunFrames(3);

		Assert.Equal(new[] { "MenuLoadingScreen", "Region0Level" + level }, loaded);
		Assert.NotSame(bridge, BridgeController.Instance);
		Assert.Equal(built, Links(BridgeController.Instance));
		Assert.DoesNotContain(EngineHost.Log, line => line.StartsWith("Warning: ") || line.StartsWith("Error: "));
	}

	[Theory]
	[InlineData(BridgeLinkType.Road, -1, 0, -1, 3)] // too long
	[InlineData(BridgeLinkType.Road, 0, 0, -1, 0)] // a duplicate, reversed
	[InlineData(BridgeLinkType.Road, 6, 1, 7, 1)] // outside the build area
	[InlineData(BridgeLinkType.Road, -2, -1, -2, 0)] // in the ground
	[InlineData(BridgeLinkType.Steel, 0, 1, 0, 1)] // no length
	public void AnInvalidLinkIsRefused(BridgeLinkType type, float fromX, float fromY, float toX, float toY)
	{
		BridgeController bridge = TestGame.StartLevel(0, 0);
		BuildSmallBridge(bridge);

		Assert.Null(Build(bridge, type, fromX, fromY, toX, toY));
		EngineHost.RunFrame();
		Assert.Equal(3, Links(bridge).Length);
		Assert.Equal(4, bridge.GetComponentsInChildren<BridgeJoint>().Length);
	}

	[Fact]
	public void UndoPutsARemovedLinkBackThenTakesTheLastBuiltLinkAway()
	{
		BridgeController bridge = TestGame.StartLevel(0, 0);
		string[] built = BuildSmallBridge(bridge);

		bridge.RemoveLink(bridge.GetJointAt(new Vector2(-1, 0)).GetLinks()[0], true);
		bridge.Undo();
		EngineHost.RunFrame();
		Assert.Equal(built, Links(bridge));

		bridge.Undo();
		EngineHost.RunFrame();
		Assert.Equal(built.Where(link => !link.StartsWith("Steel")), Links(bridge));
		Assert.Null(bridge.GetJointAt(new Vector2(0, 1)));
	}

	[Theory]
	[InlineData(0, new[] { "Road (-1.0, 0.0)(0.0, 0.0)", "Road (0.0, 1.0)(1.0, 1.0) track" })] // default world: track off the zero level
	[InlineData(5, new[] { "Road (-1.0, 0.0)(0.0, 0.0)", "Road (0.0, 1.0)(1.0, 1.0)" })] // island: already right
	public void ABridgeSavedByAnOldVersionIsPromotedAndRewritten(int region, string[] expected)
	{
		BridgeController bridge = TestGame.StartLevel(region, 0);
		string path = SavegameController.Instance.GetSavegamePath(region, 0, 1);
		var header = new BridgeSaveDataHeader { SaveDataVersion = BridgeSaveDataHeader.Version.N1_FirstRelease };
		header.SetValid();
		var oldBridge = new BridgeSaveData();
		oldBridge.Links.Add(new BridgeLinkSaveData(BridgeLinkType.Road, new Vector2(-1, 0), Vector2.zero, BuildTrackMode.Normal));
		oldBridge.Links.Add(new BridgeLinkSaveData(BridgeLinkType.Road, new Vector2(0, 1), new Vector2(1, 1), BuildTrackMode.Normal));
		using (var stream = new MemoryStream())
		{
			new BridgeConstructorSerializer().SerializeWithLengthPrefix(stream, header, typeof(BridgeSaveDataHeader), PrefixStyle.Fixed32, 0);
			new BridgeConstructorSerializer().SerializeWithLengthPrefix(stream, oldBridge, typeof(BridgeSaveData), PrefixStyle.Fixed32, 0);
			CloudStorage.WriteAllBytes(path, stream.ToArray());
		}

		SavegameController.Instance.LoadSavegame(region, 0, 1);
		EngineHost.RunFrame();

		Assert.Equal(expected, Links(bridge));
		using (var stream = new MemoryStream(CloudStorage.ReadAllBytes(path)))
		{
			var rewritten = (BridgeSaveDataHeader)new BridgeConstructorSerializer().DeserializeWithLengthPrefix(stream, null, typeof(BridgeSaveDataHeader), PrefixStyle.Fixed32, 0);
			Assert.Equal(BridgeSaveDataHeader.Version.N5_Dlc1Release, rewritten.SaveDataVersion);
		}
	}

	[Fact]
	public void DeleteAllSavegamesEmptiesTheSlotsAndTheAutosave()
	{
		BridgeController bridge = TestGame.StartLevel(0, 0);
		BuildSmallBridge(bridge);
		SavegameController.Instance.CreateSavegame(0, 0, 2);
		SavegameController.Instance.CreateAutosave(0, 1);

		SavegameController.Instance.DeleteAllSavegames();

		Assert.DoesNotContain(true, SavegameController.Instance.ScanSavegames(0, 0));
		Assert.False(SavegameController.Instance.HasAutosave(0, 1));
		Assert.DoesNotContain(EngineHost.Log, line => line.StartsWith("Warning: ") || line.StartsWith("Error: "));
	}
}
