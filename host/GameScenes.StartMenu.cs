// The start menu scene: the handler with its buttons and the three window prefabs.
using UnityEngine;
using UnityEngine.UI;

public static partial class GameScenes
{
	public const string StuntsCrossPromoUrl = "https://www.example.invalid/bridge-constructor-stunts";
	public const string MedievalCrossPromoUrl = "https://www.example.invalid/bridge-constructor-medieval";
	public const string PlaygroundCrossPromoUrl = "https://www.example.invalid/bridge-constructor-playground";

	static partial void ComposeStartMenu()
	{
		GameObject menu = new GameObject("StartMenu");
		tk2dSpriteCollectionData sprites = AddSpriteCollection(menu);
		StartMenuButtonHandler handler = menu.AddComponent<StartMenuButtonHandler>();
		handler.versionLabel = Add<tk2dTextMesh>(menu, "VersionLabel");
		handler.stuntsCrossPromoUrl = StuntsCrossPromoUrl;
		handler.medievalCrossPromoUrl = MedievalCrossPromoUrl;
		handler.playgroundCrossPromoUrl = PlaygroundCrossPromoUrl;

		foreach (string name in new string[] { "PlayButton", "ExitButton", "CreditsButton", "RestartGameButton",
			"MoreGamesWindowButton", "OptionsWindowButton", "AddOnsWindowButton", "AchievementButton", "LeaderboardButton",
			"DLC01_Werbebutton", "DLC02Trains_Werbebutton", "RestorePurchases" })
		{
			AddSpriteButton(menu, name, sprites);
		}
		AddSpriteButton(menu, "GamersNetworkButton", sprites).gameObject.AddComponent<GamersNetworkButton>();

		handler.moreGamesWindow = CreateWindowPrefab("MoreGamesWindow", sprites,
			"ReturnButton", "MoreGamesButton", "StuntsCrossPromoButton", "MedievalCrossPromoButton", "PlaygroundCrossPromoButton");
		handler.optionsWindow = CreateWindowPrefab("OptionsWindow", sprites, "ReturnButton", "MusicButton", "SFXButton");
		AddVolumeSlider(handler.optionsWindow, "MusicVolumeSlider", SetAudioSettings.AudioSettingType.Music);
		AddVolumeSlider(handler.optionsWindow, "FxVolumeSlider", SetAudioSettings.AudioSettingType.FX);
		handler.addOnsWindow = CreateWindowPrefab("AddOnsWindow", sprites, "ReturnButton", "DLC01_Werbebutton", "DLC02Trains_Werbebutton");

		ComposeCheatGuiToggler(menu.transform);
		ComposeStartMenuExtras(menu, sprites);
	}

	// The cheat GUI, off until a long press (FingerGestures' recognizer sends OnLongPress to its object) toggles it.
	static GameObject ComposeCheatGuiToggler(Transform parent)
	{
		GameObject cheatGuiObject = new GameObject("CheatGui");
		cheatGuiObject.transform.parent = parent;
		TordeRel.CheatGui.CheatGui cheatGui = cheatGuiObject.AddComponent<TordeRel.CheatGui.CheatGui>();
		cheatGui.enabled = false;
		cheatGuiObject.AddComponent<BridgeConstructorOnLongPressOrGestureToggler>().cheatGui = cheatGui;
		cheatGuiObject.AddComponent<OldFingerGestures.LongPressGestureRecognizer>().UseSendMessage = true;
		return cheatGuiObject;
	}

	// The social and unlock-code buttons of the start menu, written beside this file.
	static partial void ComposeStartMenuExtras(GameObject menu, tk2dSpriteCollectionData sprites);

	static GameObject CreateWindowPrefab(string name, tk2dSpriteCollectionData sprites, params string[] buttonNames)
	{
		GameObject window = EngineHost.CreatePrefab(name);
		foreach (string buttonName in buttonNames)
		{
			AddSpriteButton(window, buttonName, sprites);
		}
		return window;
	}

	static void AddVolumeSlider(GameObject window, string name, SetAudioSettings.AudioSettingType type)
	{
		Slider slider = Add<Slider>(window, name);
		SetAudioSettings settings = slider.gameObject.AddComponent<SetAudioSettings>();
		settings.type = type;
		slider.onValueChanged.AddListener(settings.setAudioSettings);
	}

	// A sprite collection holding the looks of the menu buttons: "<button>_up", "_over", "_down", "_disabled" and
	// each with "_toggled"; the sprites are added as the buttons are made.
	static tk2dSpriteCollectionData AddSpriteCollection(GameObject parent)
	{
		tk2dSpriteCollectionData collection = Add<tk2dSpriteCollectionData>(parent, "MenuSprites");
		collection.spriteDefinitions = new tk2dSpriteDefinition[0];
		return collection;
	}

	// A button as the menus hold it: the object named after the button, a box collider for the clicks, its tk2d
	// sprite and the SpriteButton showing the looks.
	public static SpriteButton AddSpriteButton(GameObject parent, string name, tk2dSpriteCollectionData sprites)
	{
		GameObject buttonObject = new GameObject(name);
		buttonObject.transform.parent = parent.transform;
		buttonObject.AddComponent<BoxCollider>();
		System.Collections.Generic.List<tk2dSpriteDefinition> definitions = new System.Collections.Generic.List<tk2dSpriteDefinition>(sprites.spriteDefinitions);
		foreach (string look in new string[] { "_up", "_over", "_down", "_disabled" })
		{
			definitions.Add(new tk2dSpriteDefinition { name = name + look });
			definitions.Add(new tk2dSpriteDefinition { name = name + look + "_toggled" });
		}
		sprites.spriteDefinitions = definitions.ToArray();
		tk2dSprite sprite = buttonObject.AddComponent<tk2dSprite>();
		sprite.Collection = sprites;
		SpriteButton button = buttonObject.AddComponent<SpriteButton>();
		button.up = name + "_up";
		button.over = name + "_over";
		button.down = name + "_down";
		button.disabled = name + "_disabled";
		return button;
	}
}
