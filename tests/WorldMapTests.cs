using System;
using System.Linq;
using TordeRel;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;
using World = PersistentProfile.World;

public class WorldMapTests
{
	// Starts the game, runs beforePlay on the start menu (the profile, cheats, configuration) and presses Play.
	static void StartToWorldMap(Action beforePlay = null)
	{
		GameScenes.StartToStartMenu(TestFolders.NewDataFolder());
		if (beforePlay != null)
		{
			beforePlay();
		}
		EngineHost.Click(GameObject.Find("PlayButton"));
		GameScenes.RunUntilScene("WorldMap", 10);
		EngineHost.RunFrame();
	}

	// The map moved to the Winterworld (its intro shown), with the cheat GUI.
	static void StartToWinterworldWithTheCheatGui()
	{
		StartToWorldMap(() =>
		{
			PassTutorial();
			Cheat.Instance.winterworld = Cheat.State.On;
			Cheat.Instance.allowGui = true;
			Cheat.Instance.showGui = true;
		});
		EngineHost.Click(GameObject.Find("WinterworldMapButton"));
	}

	static void PassTutorial()
	{
		PlayerProfile.Instance.IsOverviewTutorialPassed = true;
	}

	static string Message()
	{
		MessageBox box = Object.FindObjectOfType<MessageBox>();
		return box == null ? null : box.text;
	}

	static void PressOk()
	{
		EngineHost.Click(GameObject.Find("OKButton"));
		EngineHost.RunFrame();
	}

	static T Find<T>(string name) where T : Component
	{
		return GameObject.Find(name).GetComponent<T>();
	}

	static float WorldHookX()
	{
		return GameObject.Find("WorldMovementHook").transform.localPosition.x;
	}

	[Fact]
	public void FreshProfileShowsTheTutorialThenOkEnablesTheButtonsAndWinterworldSlidesIn()
	{
		StartToWorldMap(() => Cheat.Instance.winterworld = Cheat.State.On);

		Assert.Equal(Localizer.Text("LC_Info_Game_Start"), Message());
		Assert.False(Find<SpriteButton>("WinterworldMapButton").enabled);
		Assert.True(Find<Button>("Region0Button").isEnabled);
		Assert.False(Find<Button>("Region1Button").isEnabled);
		Assert.Equal("0", Find<tk2dTextMesh>("GlobalScoreLabel").text);

		PressOk();
		Assert.Null(Message());
		Assert.True(PlayerProfile.Instance.IsOverviewTutorialPassed);
		Assert.True(Find<SpriteButton>("WinterworldMapButton").enabled);
		Assert.False(Find<Button>("DefaultWorldMapButton").isEnabled);

		EngineHost.Click(GameObject.Find("WinterworldMapButton"));
		EngineHost.RunFor(0.25f);
		Assert.InRange(WorldHookX(), -5999f, -1f);
		EngineHost.RunFor(0.3f);
		Assert.Equal(-3 * GameScenes.WorldMapWorldDistance, WorldHookX());
		Assert.Equal(Localizer.Text("LC_Winterworld_Splash_Available"), Message());
		PressOk();
		Assert.Equal(Localizer.Text("LC_Message_Seasons_TutorialFirst"), Message());
		PressOk();
		Assert.Null(Message());
		Assert.DoesNotContain(EngineHost.Log, line => line.StartsWith("Error: "));
	}

	[Theory]
	[InlineData("WinterworldMapButton", Cheat.State.Off, World.DEFAULT, 0, "LC_Winterworld_Splash_Unavailable")]
	[InlineData("EasterworldMapButton", Cheat.State.On, World.EASTERWORLD, 9, "LC_Easterworld_Splash_Available", "LC_Message_Seasons_TutorialFirst")]
	[InlineData("Dlc2TrainsWorldMapButton", Cheat.State.Auto, World.DLC2_TRAINS, 10, "LC_Info_Trains_Welcome01", "LC_Info_Trains_Welcome02", "LC_Info_Trains_Trial")]
	public void WorldButtonMovesThereAndShowsItsMessagesStepByStep(string button, Cheat.State season, World world, int firstRegion, params string[] messages)
	{
		StartToWorldMap(() => { PassTutorial(); Cheat.Instance.winterworld = season; });

		EngineHost.Click(GameObject.Find(button));
		EngineHost.RunFor(0.6f);
		Assert.Equal(world, Find<WorldMapMover>("WorldMap").GetWorld());
		Assert.Equal(firstRegion, RegionLoader.Instance.currentRegion);
		Assert.Equal(-(int)world * GameScenes.WorldMapWorldDistance, WorldHookX());
		foreach (string message in messages)
		{
			Assert.Equal(Localizer.Text(message), Message());
			Assert.False(Find<SpriteButton>("BackButton").enabled);
			PressOk();
		}
		Assert.Null(Message());
		Assert.True(Find<SpriteButton>("BackButton").enabled);
	}

	[Fact]
	public void WinterworldOutOfSeasonReopensTheMapOnTheDefaultWorldWithoutItsIntro()
	{
		StartToWorldMap(() => { PassTutorial(); Cheat.Instance.winterworld = Cheat.State.On; });
		EngineHost.Click(GameObject.Find("WinterworldMapButton"));
		PressOk();
		PressOk();
		Cheat.Instance.winterworld = Cheat.State.Off;

		EngineHost.Click(GameObject.Find("BackButton"));
		GameScenes.RunUntilScene("StartMenu", 10);
		EngineHost.Click(GameObject.Find("PlayButton"));
		GameScenes.RunUntilScene("WorldMap", 10);

		Assert.Equal(World.DEFAULT, Find<WorldMapMover>("WorldMap").GetWorld());
		Assert.Equal(0f, WorldHookX());
		Assert.Null(Message());
	}

	[Fact]
	public void WinterworldFinishedOnItsMapShowsOnlyItsCompletedMessageWhenTheMapReopens()
	{
		StartToWinterworldWithTheCheatGui();
		PressOk();
		PressOk();
		EngineHost.QueueGuiClick("Car accomplish all");
		EngineHost.RunFrame();

		EngineHost.Click(GameObject.Find("BackButton"));
		GameScenes.RunUntilScene("StartMenu", 10);
		EngineHost.Click(GameObject.Find("PlayButton"));
		GameScenes.RunUntilScene("WorldMap", 10);
		EngineHost.RunFrame();

		Assert.Single(Object.FindObjectsOfType<MessageBox>());
		Assert.Equal(Localizer.Text("LC_Info_WW1_Finished_Car"), Message());
		PressOk();
		Assert.Equal(Localizer.Text("LC_Message_Slopemania_Recommend"), Message());
		PressOk();
		Assert.Null(Message());
	}

	[Fact]
	public void UnboughtSlopeManiaGoesToItsSplashScreen()
	{
		StartToWorldMap(PassTutorial);

		EngineHost.Click(GameObject.Find("Dlc1WorldMapButton"));
		Assert.Equal(World.DEFAULT, Find<WorldMapMover>("WorldMap").GetWorld());
		GameScenes.RunUntilScene("DLCSplashScreen", 10);
	}

	[Theory]
	[InlineData(false, false, false, true, true, true, true)]
	[InlineData(true, false, false, false, false, false, false)]
	[InlineData(false, true, true, false, false, true, true)]
	public void WorldButtonsAreEnabledByVersionAndConfiguration(bool demo, bool noSlopeMania, bool noTrains,
		bool dlc1, bool trains, bool winter, bool easter)
	{
		StartToWorldMap(() =>
		{
			PassTutorial();
			BridgeConstructorApplication.Instance.isDemoVersion = demo;
			BridgeConstructorApplication.Instance.disableSlopeMania = noSlopeMania;
			BridgeConstructorApplication.Instance.disableDlc2Trains = noTrains;
		});

		Assert.Equal(new[] { false, dlc1, trains, winter, easter },
			new[] { "DefaultWorldMapButton", "Dlc1WorldMapButton", "Dlc2TrainsWorldMapButton", "WinterworldMapButton", "EasterworldMapButton" }
				.Select(name => Find<Button>(name).isEnabled));
	}

	[Theory]
	[InlineData(Cheat.State.Off, 0, 3, false)]
	[InlineData(Cheat.State.Auto, -1, 3, true)]
	public void EasterworldIsAvailableByCheatOrInsideItsTimeFrame(Cheat.State season, int startInDays, int days, bool available)
	{
		GameScenes.StartToStartMenu(TestFolders.NewDataFolder());
		Cheat.Instance.winterworld = season;
		Easterworld.Instance.timeFrame = TestGame.TimeFrameFrom(startInDays, days);

		Assert.Equal(available, Easterworld.Instance.IsWorldAvailable());
	}

	[Theory]
	[InlineData(VehicleId.Car, "LC_Info_Game_Finished")]
	[InlineData(VehicleId.Truck, "LC_Info_Game_Finished_Complete")]
	[InlineData(VehicleId.Juggernaut, "LC_Info_Game_Finished_Juggernaut")]
	public void FinishingTheDefaultWorldShowsItsCompletedMessageThenTheSlopeManiaSplash(VehicleId vehicle, string message)
	{
		StartToWorldMap(() =>
		{
			PassTutorial();
			for (int region = 0; region < 5; ++region)
			{
				for (int level = 0; level < 8; ++level)
				{
					PlayerProfile.Instance.NotifyLevelAccomplished(region, level, vehicle, 100, false);
				}
			}
		});

		Assert.Equal(Localizer.Text(message), Message());
		PressOk();
		GameScenes.RunUntilScene("DLCSplashScreen", 10);
	}

	[Theory]
	[InlineData(VehicleId.Truck, "100%", true)]
	[InlineData(VehicleId.Car, "75%", false)]
	public void AccomplishedRegionShowsItsPercentageAndActivatesTheNext(VehicleId vehicle, string percentage, bool fullColour)
	{
		StartToWorldMap(() =>
		{
			PassTutorial();
			for (int level = 0; level < 8; ++level)
			{
				PlayerProfile.Instance.NotifyLevelAccomplished(0, level, vehicle, 100, false);
			}
		});

		tk2dTextMesh label = GameObject.Find("Region0Button").transform.Find("PercentageLabel").GetComponent<tk2dTextMesh>();
		Assert.Equal(percentage, label.text);
		Assert.Equal(fullColour, label.color == Find<WorldButtonHandler>("DEFAULT").hundredPercentColor);
		Assert.True(Find<Button>("Region1Button").isEnabled);
		Assert.False(Find<Button>("Region2Button").isEnabled);
		Assert.Equal("800", Find<tk2dTextMesh>("GlobalScoreLabel").text);

		AnimatedMeshButton island = Find<AnimatedMeshButton>("Region2Button");
		island.SetActive(true);
		Assert.False(island.activeLook.activeSelf);
	}

	[Theory]
	[InlineData(false, "Region1Button", "Region1")]
	[InlineData(true, "Region0Button", "Region0")]
	[InlineData(true, "Region1Button", "demoSplashScreen")]
	public void RegionButtonLoadsTheRegionOrTheDemoSplash(bool demo, string button, string scene)
	{
		StartToWorldMap(() =>
		{
			PassTutorial();
			BridgeConstructorApplication.Instance.isDemoVersion = demo;
			Cheat.Instance.unlockAllRegions = true;
		});

		EngineHost.Click(GameObject.Find(button));
		GameScenes.RunUntilScene(scene, 10);
	}

	[Fact]
	public void ReloadingTheCurrentRegionAfterAResetLoadsTheRegionOfTheActiveScene()
	{
		TestGame.StartLevel(8, 0);
		RegionLoader.Instance.Reset();

		RegionLoader.Instance.LoadCurrentRegion();
		GameScenes.RunUntilScene("Region8", 10);
	}

	[Fact]
	public void BackUrlAndScoreButtons()
	{
		StartToWorldMap(PassTutorial);

		EngineHost.Click(GameObject.Find("URLButton"));
		Assert.Equal(new[] { "http://www.example.invalid/bridge-constructor" }, EngineHost.OpenedUrls);
		Assert.Equal("www.example.invalid/bridge-constructor", Find<tk2dTextMesh>("URLLabel").text);
		EngineHost.Click(GameObject.Find("ScoreButton"));
		Assert.Equal("Leaderboard:" + Leaderboards.Instance.Overall.leaderboardID,
			Object.FindObjectOfType<GamersNetworkImplementation_Steam>().shownScreens.Last());
		EngineHost.Click(GameObject.Find("BackButton"));
		GameScenes.RunUntilScene("StartMenu", 10);
	}

	[Fact]
	public void CheatGuiAccomplishesAndResetsTheShownWorld()
	{
		StartToWinterworldWithTheCheatGui();

		EngineHost.QueueGuiClick("Truck accomplish all");
		EngineHost.RunFrame();
		Assert.True(PlayerProfile.Instance.IsRegionTruckAccomplished(8, false));
		Assert.False(PlayerProfile.Instance.IsRegionAccomplished(0, true));
		EngineHost.QueueGuiClick("Unaccomplish all");
		EngineHost.RunFrame();
		Assert.False(PlayerProfile.Instance.IsRegionAccomplished(8, true));
	}
}
