using System.Collections.Generic;
using System.Reflection;
using TordeRel;
using TordeRel.AdProvider;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class StartMenuTests
{
	static void Click(string name)
	{
		EngineHost.Click(GameObject.Find(name));
		EngineHost.RunFrame();
	}

	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void StartShowsTheVersionTheMainMenuAdAndPlaysTheMusicIfEnabled(bool musicEnabled)
	{
		GameScenes.Start(TestFolders.NewDataFolder());
		PlayerPrefs.SetInt("MusicEnabled", musicEnabled ? 1 : 0);
		GameScenes.RunUntilScene("StartMenu", 600);
		EngineHost.RunFrame();

		Assert.Equal(GameScenes.ApplicationVersion, GameObject.Find("VersionLabel").GetComponent<tk2dTextMesh>().text);
		Assert.Equal(musicEnabled, AudioController.IsPlaying("Music"));
		Assert.Contains("Fullscreen:MainMenu", Object.FindObjectOfType<AdProviderImplementation_Chartboost>().shownAds);
		Assert.DoesNotContain(EngineHost.Log, line => line.StartsWith("Error: "));
	}

	[Theory]
	[InlineData("PlayButton", false, "MenuLoadingScreen", "WorldMap")]
	[InlineData("ExitButton", false, "MenuLoadingScreen", "ExitConfirmation")]
	[InlineData("CreditsButton", false, "MenuLoadingScreen", "Credits")]
	[InlineData("RestartGameButton", false, "MenuLoadingScreen", "RestartConfirmation")]
	[InlineData("DLC01_Werbebutton", false, "MenuLoadingScreen", "DLCSplashScreen")]
	[InlineData("DLC02Trains_Werbebutton", false, "MenuLoadingScreen", "DLC2TrainsSplashScreen")]
	[InlineData("DLC01_Werbebutton", true, "demoSplashScreen")]
	[InlineData("DLC02Trains_Werbebutton", true, "demoSplashScreen")]
	public void SceneButtonsLoadTheirScene(string button, bool demo, params string[] scenes)
	{
		GameScenes.StartToStartMenu(TestFolders.NewDataFolder());
		BridgeConstructorApplication.Instance.isDemoVersion = demo;
		List<string> loaded = TestGame.RecordLoadedScenes();
		int loadingScreens = 0;
		ScreenController.Instance.SecondSceneLoadedEvent += (sender, arguments) => loadingScreens++;

		EngineHost.Click(GameObject.Find(button));
		EngineHost.RunFrames(3);

		Assert.Equal(scenes, loaded);
		Assert.Equal(scenes.Length - 1, loadingScreens);
	}

	[Theory]
	[InlineData("MoreGamesWindowButton", "MoreGamesWindow(Clone)")]
	[InlineData("OptionsWindowButton", "OptionsWindow(Clone)")]
	[InlineData("AddOnsWindowButton", "AddOnsWindow(Clone)")]
	public void AWindowTakesTheMenuCollidersUntilReturnRestoresThem(string button, string window)
	{
		GameScenes.StartToStartMenu(TestFolders.NewDataFolder());
		GameObject.Find("RestartGameButton").GetComponent<Collider>().enabled = false;

		Click(button);
		Assert.NotNull(GameObject.Find(window));
		Click("PlayButton");
		Assert.Equal("StartMenu", SceneManager.GetActiveScene().name);

		Click("ReturnButton");
		Assert.Null(GameObject.Find(window));
		Assert.True(GameObject.Find("PlayButton").GetComponent<Collider>().enabled);
		Assert.False(GameObject.Find("RestartGameButton").GetComponent<Collider>().enabled);
	}

	[Fact]
	public void OptionsToggleMusicAndSfx()
	{
		GameScenes.StartToStartMenu(TestFolders.NewDataFolder());
		Click("OptionsWindowButton");

		Click("MusicButton");
		Assert.Equal(0, PlayerPrefs.GetInt("MusicEnabled"));
		Assert.False(AudioController.IsMusicEnabled());
		Assert.False(AudioController.IsPlaying("Music"));
		Assert.Equal("MusicButton_up_toggled", TestGame.SpriteName("MusicButton"));
		Click("MusicButton");
		Assert.True(AudioController.IsPlaying("Music"));
		Assert.Equal("MusicButton_up", TestGame.SpriteName("MusicButton"));

		Click("SFXButton");
		Assert.Equal(0, PlayerPrefs.GetInt("SFXEnabled"));
		Assert.Equal(0f, AudioController.GetCategoryVolume("GUI"));
		Assert.Equal("SFXButton_up_toggled", TestGame.SpriteName("SFXButton"));
		Click("SFXButton");
		Assert.Equal(1f, AudioController.GetCategoryVolume("GUI"));
		Assert.Equal("SFXButton_up", TestGame.SpriteName("SFXButton"));
	}

	// The effects volume reaches the Audio Toolkit only while the effects are on (SFXVolume).
	[Theory]
	[InlineData(true, 0.6f)]
	[InlineData(false, 0f)]
	public void VolumeSlidersSetTheVolumesSavedOnReturnAndShownAfterARestart(bool sfxEnabled, float effectsVolume)
	{
		string data = TestFolders.NewDataFolder();
		GameScenes.StartToStartMenu(data);
		Click("OptionsWindowButton");
		if (!sfxEnabled)
		{
			Click("SFXButton");
		}

		Slider("MusicVolumeSlider").value = 0.3f;
		Slider("FxVolumeSlider").value = 0.6f;
		Assert.Equal(0.3f, AudioSettings.instance.MusicVolume);
		Assert.Equal(0.3f, AudioController.GetCategoryVolume("Music"));
		Assert.Equal(effectsVolume, AudioController.GetCategoryVolume("Default"));
		Assert.Equal(effectsVolume, AudioController.GetCategoryVolume("GUI"));
		Click("ReturnButton");

		GameScenes.StartToStartMenu(data);
		Click("OptionsWindowButton");
		Assert.Equal(0.3f, Slider("MusicVolumeSlider").value);
		Assert.Equal(0.6f, Slider("FxVolumeSlider").value);
	}

	static UnityEngine.UI.Slider Slider(string name)
	{
		return GameObject.Find(name).GetComponent<UnityEngine.UI.Slider>();
	}

	[Theory]
	[InlineData("StuntsCrossPromoButton", GameScenes.StuntsCrossPromoUrl)]
	[InlineData("MedievalCrossPromoButton", GameScenes.MedievalCrossPromoUrl)]
	[InlineData("PlaygroundCrossPromoButton", GameScenes.PlaygroundCrossPromoUrl)]
	public void MoreGamesOpensTheCrossPromotionUrl(string button, string url)
	{
		GameScenes.StartToStartMenu(TestFolders.NewDataFolder());
		Click("MoreGamesWindowButton");

		Click(button);

		Assert.Equal(new[] { url }, EngineHost.OpenedUrls);
	}

	[Fact]
	public void MoreGamesShowsTheMoreAppsScreenAndRestorePurchasesRestoresThePaidDlc()
	{
		GameScenes.StartToStartMenu(TestFolders.NewDataFolder());
		Object.FindObjectOfType<SteamInAppStoreImplementation>().MarkPaidForTest("Dlc1");

		Click("RestorePurchases");
		Click("MoreGamesWindowButton");
		Click("MoreGamesButton");

		Assert.Contains("Log: InAppStore: restored Dlc1", EngineHost.Log);
		Assert.Contains("MoreApps", Object.FindObjectOfType<AdProviderImplementation_Chartboost>().shownAds);
	}

	[Fact]
	public void ADisabledButtonDoesNothingAndAnUnknownOneLogsAnError()
	{
		GameScenes.StartToStartMenu(TestFolders.NewDataFolder());
		GameObject menu = GameObject.Find("StartMenu");
		GameScenes.AddSpriteButton(menu, "UnknownButton", menu.GetComponentInChildren<tk2dSpriteCollectionData>());
		GameObject.Find("PlayButton").GetComponent<SpriteButton>().isEnabled = false;
		EngineHost.RunFrame();

		Click("PlayButton");
		Click("UnknownButton");
		EngineHost.RunFrames(2);

		Assert.Equal("StartMenu", SceneManager.GetActiveScene().name);
		Assert.Equal("PlayButton_disabled", TestGame.SpriteName("PlayButton"));
		Assert.Contains("Error: StartMenu:ButtonHandler: Unhandled button press 'UnknownButton'", EngineHost.Log);
	}

	[Fact]
	public void SignInAndTheAchievementAndLeaderboardButtonsShownOnlyWhileSignedIn()
	{
		GameScenes.StartToStartMenu(TestFolders.NewDataFolder());
		Click("GamersNetworkButton");

		Assert.Equal(1, PlayerPrefs.GetInt("CallGamersNetworkInitialisationOnStartup"));

		Click("AchievementButton");
		Click("LeaderboardButton");
		Assert.Equal(new[] { "Achievements", "Leaderboards" }, Object.FindObjectOfType<GamersNetworkImplementation_Steam>().shownScreens);
	}

	[Fact]
	public void HoveringAButtonShowsItsOverLookUntilTheMouseLeaves()
	{
		GameScenes.StartToStartMenu(TestFolders.NewDataFolder());

		EngineHost.Hover(GameObject.Find("PlayButton"));
		Assert.Equal("PlayButton_over", TestGame.SpriteName("PlayButton"));
		EngineHost.Unhover(GameObject.Find("PlayButton"));
		Assert.Equal("PlayButton_up", TestGame.SpriteName("PlayButton"));
		Assert.DoesNotContain(EngineHost.Log, line => line.Contains("no ButtonHandler"));
	}

	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void TheCheatGuiTogglesOnlyWhileAllowed(bool allowed)
	{
		GameScenes.StartToStartMenu(TestFolders.NewDataFolder());
		Cheat.Instance.allowGui = allowed;

		EngineHost.QueueGuiClick("Show Cheat GUIs (Shift + C)");
		EngineHost.RunFrame();
		Assert.Equal(allowed, Cheat.Instance.showGui);
		Cheat.Instance.showGui = false;

		OldFingerGestures.FingerGestures.SimulateLongPress(Vector2.zero);
		Assert.Equal(allowed, Object.FindObjectOfType<TordeRel.CheatGui.CheatGui>().enabled);
		Assert.Equal(allowed, Cheat.Instance.showGui);
	}

	[Theory]
	[InlineData("GoToDlc1SplashScreen", "DLCSplashScreen", "GoToSceneBeforeDlc1Splash", true, "StartMenu")]
	[InlineData("GoToDlc2TrainsSplashScreen", "DLC2TrainsSplashScreen", "GoToSceneBeforeDlc2TrainsSplash", true, "StartMenu")]
	[InlineData("GoToDlc2TrainsSplashScreen", "DLC2TrainsSplashScreen", "GoToSceneBeforeDlc2TrainsSplash", false, "Region10")]
	public void ScreenControllerGoesThereAndBackThroughTheLoadingScreen(string goTo, string splash, string goBack, bool loadScene, string back)
	{
		GameScenes.StartToStartMenu(TestFolders.NewDataFolder());
		ScreenController screens = ScreenController.Instance;
		List<string> loaded = TestGame.RecordLoadedScenes();
		Call(screens, goTo, goTo.Contains("Dlc2") ? new object[] { loadScene } : null);
		EngineHost.RunFrames(3);

		Call(screens, goBack, null);
		EngineHost.RunFrames(3);

		Assert.Equal(new[] { "MenuLoadingScreen", splash, "MenuLoadingScreen", back }, loaded);
		Assert.Equal(back, screens.GetCurrentScene());
	}

	// The way back from the splash screens is internal to the game's scripts.
	static void Call(ScreenController screens, string method, object[] arguments)
	{
		typeof(ScreenController).GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Invoke(screens, arguments);
	}
}
