using System.Collections.Generic;
using TordeRel.GamersNetwork;
using UnityEngine;
using Xunit;

public class GamersNetworkTests
{
	static GamersNetworkImplementation_Steam Steam()
	{
		return Object.FindObjectOfType<GamersNetworkImplementation_Steam>();
	}

	[Fact]
	public void AccomplishingALevelReportsTheRegionAndOverallScores()
	{
		GameScenes.StartToStartMenu(TestFolders.NewDataFolder());

		PlayerProfile.Instance.NotifyLevelAccomplished(1, 0, VehicleId.Car, 1200, false);

		Assert.Equal(new List<long> { 1200 }, Steam().leaderboardScores["Region1Total"]);
		Assert.Equal(new List<long> { 1200 }, Steam().leaderboardScores["Overall"]);
		Assert.Equal(1, PlayerPrefs.GetInt("CallGamersNetworkInitialisationOnStartup"));
		Assert.DoesNotContain(EngineHost.Log, line => line.StartsWith("Error: "));
	}

	[Fact]
	public void AnAchievementIsReportedOnlyWhenItsPercentageRises()
	{
		GameScenes.Start(TestFolders.NewDataFolder());

		Achievements.Instance.LandWestDoneWithCar.Report(50);
		Achievements.Instance.LandWestDoneWithCar.Report();
		Achievements.Instance.LandWestDoneWithCar.Report();

		Assert.Equal(new[] { "LandWestDoneWithCar", "LandWestDoneWithCar" }, Steam().reportedAchievements);
		Assert.Equal(new[] { "Log: Achievement: LandWestDoneWithCar 50%", "Log: Achievement: LandWestDoneWithCar 100%" },
			EngineHost.Log.FindAll(line => line.StartsWith("Log: Achievement: ")));
	}

	[Theory]
	[InlineData(19, 0)]
	[InlineData(20, 1)]
	public void SantaClausExplosionsReportTheParcelRainOnceAtTheThreshold(int explosions, int reports)
	{
		GameScenes.Start(TestFolders.NewDataFolder());

		for (int i = 0; i < explosions; ++i)
		{
			PlayerProfile.Instance.IncrementWinterworldSantaClausExplosionCount();
		}

		Assert.Equal(reports, Steam().reportedAchievements.FindAll(id => id == "Winterworld_ParcelRain").Count);
	}

	[Theory]
	[InlineData(IslesNames.LandWest, "LandWestDoneWithCar", "LandWestDoneWithTruck", "LandWestDoneWithJuggernaut", "Region0Total")]
	[InlineData(IslesNames.LandTamassee, "LandTamasseeDoneWithCar", "LandTamasseeDoneWithTruck", "LandTamasseeDoneWithJuggernaut", "Region4Total")]
	[InlineData(IslesNames.SlopeMania_Isle2, "SlopeMania_Isle2_Car", "SlopeMania_Isle2_Truck", "SlopeMania_Isle2_Juggernaut", "Region6Total")]
	[InlineData(IslesNames.Winterworld, "Winterworld_Isle1_Car", "Winterworld_Isle1_Truck", "Winterworld_Isle1_Juggernaut", "Region8Total")]
	[InlineData(IslesNames.Easterworld, "Easterworld_Isle1_Car", "Easterworld_Isle1_Truck", "Easterworld_Isle1_Juggernaut", "Region9Total")]
	[InlineData(IslesNames.Dlc2Trains_Isle3, "Dlc2Trains_Isle3_Car", "Dlc2Trains_Isle3_Truck", null, "Dlc2TrainsRegion12Total")]
	[InlineData((IslesNames)13, null, null, null, null)]
	public void RegionsMapToTheirAchievementsAndLeaderboard(IslesNames region, string car, string truck, string juggernaut, string leaderboard)
	{
		GameScenes.Start(TestFolders.NewDataFolder());
		Achievements achievements = Achievements.Instance;

		Assert.Equal(car, achievements.GetCarLandAchievement((int)region)?.achievementID);
		Assert.Equal(truck, achievements.GetTruckLandAchievement((int)region)?.achievementID);
		Assert.Equal(juggernaut, achievements.GetJuggernautLandAchievement((int)region)?.achievementID);
		Assert.Equal(leaderboard, Leaderboards.Instance.GetRegionLevelLeaderboard((int)region)?.leaderboardID);
	}

	[Fact]
	public void TheDemoMakesTheFreeGamersNetwork()
	{
		GameScenes.Start(TestFolders.NewDataFolder(), root => root.GetComponent<BridgeConstructorApplication>().isDemoVersion = true);
		Achievements.Instance.LandWestDoneWithCar.Report();

		Assert.Equal("GamersNetwork_FREE(Clone)", GamersNetwork.Instance.name);
		Assert.Equal(new[] { "LandWestDoneWithCar" }, GamersNetwork.Instance.GetComponent<GamersNetworkImplementation_Steam>().reportedAchievements);
	}

	[Fact]
	public void ADisabledGamersNetworkReportsNothingAndFailsNowhere()
	{
		GameScenes.StartToStartMenu(TestFolders.NewDataFolder());
		GamersNetwork.Instance.disabled = true;
		GamersNetwork.Initialize();

		Achievements.Instance.LandWestDoneWithCar.Report();
		PlayerProfile.Instance.NotifyLevelAccomplished(0, 0, VehicleId.Car, 1000, false);
		EngineHost.Click(GameObject.Find("GamersNetworkButton"));
		GamersNetwork.ShowAchievements();
		GamersNetwork.ShowLeaderboard("Overall");
		EngineHost.RunFrame();

		Assert.Empty(Steam().reportedAchievements);
		Assert.Empty(Steam().leaderboardScores);
		Assert.Empty(Steam().shownScreens);
		Assert.Equal(2, PlayerPrefs.GetInt("CallGamersNetworkInitialisationOnStartup"));
		Assert.Null(GameObject.Find("AchievementButton"));
		Assert.DoesNotContain(EngineHost.Log, line => line.StartsWith("Error: "));
	}
}
