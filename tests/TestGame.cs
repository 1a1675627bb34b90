using System;
using System.Collections.Generic;
using System.IO;
using ProtoBuf;
using TordeRel;
using UnityEngine;
using UnityEngine.SceneManagement;

// The ways into the game and the records that several test classes share.
public static class TestGame
{
	// From the start to the level's scene as the game goes there: LoadLevel, the loading screen, the level.
	public static BridgeController StartLevel(int region, int level)
	{
		GameScenes.StartToStartMenu(TestFolders.NewDataFolder());
		return LoadLevel(region, level);
	}

	public static BridgeController LoadLevel(int region, int level)
	{
		LevelLoader.Instance.LoadLevel(region, level);
		GameScenes.RunUntilScene(RegionLoader.GetRegionIdentifier(region) + LevelLoader.GetLevelIdentifier(level), 10);
		EngineHost.RunFrame();
		return BridgeController.Instance;
	}

	// The scenes the screen controller loads from now on.
	public static List<string> RecordLoadedScenes()
	{
		List<string> loaded = new List<string>();
		ScreenController.Instance.SceneLoadedEvent += (sender, arguments) => loaded.Add(SceneManager.GetActiveScene().name);
		return loaded;
	}

	// The name of the sprite the object's tk2d sprite shows.
	public static string SpriteName(string objectName)
	{
		return GameObject.Find(objectName).GetComponent<tk2dSprite>().CurrentSprite.name;
	}

	public static PersistentProfile ReadProfile(string data)
	{
		using (FileStream stream = File.OpenRead(Path.Combine(data, PlayerProfile.persistentProfileFilename)))
		{
			return (PersistentProfile)new BridgeConstructorSerializer().DeserializeWithLengthPrefix(stream, null, typeof(PersistentProfile), PrefixStyle.Fixed32, 0);
		}
	}

	// A season's time frame of the given days, starting startInDays from today on a day every year has.
	public static TimeFrame TimeFrameFrom(int startInDays, int days)
	{
		DateTime start = DateTime.Now.Date.AddDays(startInDays);
		start = start.AddDays(start.Month == 2 && start.Day == 29 ? 1 : 0);
		return new TimeFrame { startMonth = start.Month, startDay = start.Day, days = days };
	}
}
