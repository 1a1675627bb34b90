using UnityEngine;

/// <summary>
/// Knows the current level and the level counts of the regions, and loads a level's scene
/// (named "Region&lt;r&gt;Level&lt;l&gt;", like the savegame folders).
/// </summary>
[AddComponentMenu("TordeRel/Bridge/Profile/LevelLoader")]
public class LevelLoader : SingletonMonoBehaviour<LevelLoader>
{
	public const int levelsPerRegion = 8;

	private const string levelPrefix = "Level";
	private const string loadingScene = "MenuLoadingScreen";
	private const int easterworldUsedLevelCount = 5;
	private const int dlc2TrainsUsedLevelCount = 6;

	/// <summary>
	/// Level index within the current region; -1 when no level is chosen.
	/// </summary>
	public int currentLevel { get; set; }

	protected override void Awake()
	{
		base.Awake();
		Reset();
	}

	public static string GetLevelIdentifier(int level)
	{
		return levelPrefix + level;
	}

	/// <summary>
	/// How many of the region's levelsPerRegion slots hold a level.
	/// </summary>
	public static int GetUsedLevelCountForRegion(int region)
	{
		if (RegionLoader.IsEasterworldRegion(region))
		{
			return easterworldUsedLevelCount;
		}
		if (RegionLoader.IsDlc2TrainsRegion(region))
		{
			return dlc2TrainsUsedLevelCount;
		}
		return levelsPerRegion;
	}

	public static int GetLastLevelOfRegion(int region)
	{
		return GetUsedLevelCountForRegion(region) - 1;
	}

	public bool IsLastLevelOfRegion(int region, int level)
	{
		return level == GetLastLevelOfRegion(region);
	}

	public LevelProfile GetCurrentLevelProfile()
	{
		return SingletonMonoBehaviour<PlayerProfile>.Instance.GetCurrentLevelProfile();
	}

	/// <summary>
	/// Makes the level current and loads its scene behind the loading screen.
	/// </summary>
	public void LoadLevel(int region, int level)
	{
		SingletonMonoBehaviour<RegionLoader>.Instance.currentRegion = region;
		currentLevel = level;

		string levelScene = RegionLoader.GetRegionIdentifier(region) + GetLevelIdentifier(level);
		SingletonMonoBehaviour<ScreenController>.Instance.LoadSceneWithLoadingScene(loadingScene, levelScene);
	}

	public void Reset()
	{
		currentLevel = -1;
	}
}
