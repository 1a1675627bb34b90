// The scenes as the Unity project holds them, composed with the game's real classes. The start program and the tests
// build every scene through this class.
using System;
using System.IO;
using TordeRel;
using TordeRel.CloudStorage;
using UnityEngine;
using UnityEngine.SceneManagement;

public static partial class GameScenes
{
	public const string EntrySceneName = "EntryScene";
	public const string ApplicationVersion = "1.4.2 (build 7)";

	public static string LocalizationTablePath
	{
		get { return Path.Combine(AppContext.BaseDirectory, "Resources", "Localization.txt"); }
	}

	// Resets the engine, registers the scenes and loads the entry scene; the frames that follow start the game.
	// configureEntryScene (null: none) changes the composed entry scene as another build's scene would, before
	// anything wakes.
	public static void Start(string dataPath, Action<GameObject> configureEntryScene = null)
	{
		EngineHost.Reset(dataPath);
		EngineHost.RegisterScene(EntrySceneName, () => ComposeEntryScene(configureEntryScene));
		RegisterScenes();
		SceneManager.LoadScene(EntrySceneName);
		EngineHost.RunFrame();
	}

	// Starts the game and runs frames until the start menu is the active scene.
	public static void StartToStartMenu(string dataPath, Action<GameObject> configureEntryScene = null)
	{
		Start(dataPath, configureEntryScene);
		RunUntilScene("StartMenu", 600);
	}

	public static void RunUntilScene(string sceneName, int maxFrames)
	{
		for (int i = 0; i < maxFrames && SceneManager.GetActiveScene().name != sceneName; ++i)
		{
			EngineHost.RunFrame();
		}
		if (SceneManager.GetActiveScene().name != sceneName)
		{
			throw new InvalidOperationException("Scene '" + sceneName + "' not reached; active: '" + SceneManager.GetActiveScene().name + "'");
		}
	}

	// The scenes the game loads by name; a scene without a composer here loads empty (loading screens, "Empty").
	static void RegisterScenes()
	{
		EngineHost.RegisterScene("StartMenu", () => ComposeStartMenu());
		EngineHost.RegisterScene("WorldMap", () => ComposeWorldMap());
		EngineHost.RegisterScene("DLCSplashScreen", () => ComposeDlcSplashScreen<Dlc1SplashScreenButtonHandler>("DLCSplashScreen"));
		EngineHost.RegisterScene("DLC2TrainsSplashScreen", () => ComposeDlcSplashScreen<Dlc2TrainsSplashScreenButtonHandler>("DLC2TrainsSplashScreen"));
		for (int region = 0; region < RegionLoader.regionCount; ++region)
		{
			for (int level = 0; level < LevelLoader.levelsPerRegion; ++level)
			{
				int levelRegion = region;
				int levelIndex = level;
				EngineHost.RegisterScene(RegionLoader.regionPrefix + region + "Level" + level, () => ComposeLevel(levelRegion, levelIndex));
			}
		}
	}

	// Written beside this file, one scene a file (GameScenes.StartMenu.cs, …).
	static partial void ComposeStartMenu();
	static partial void ComposeWorldMap();
	static partial void ComposeLevel(int region, int level);

	static T Add<T>(GameObject parent, string name) where T : Component
	{
		GameObject gameObject = new GameObject(name);
		gameObject.transform.parent = parent.transform;
		return gameObject.AddComponent<T>();
	}

	static void ComposeEntryScene(Action<GameObject> configure)
	{
		GameObject root = new GameObject("EntryScene");
		root.AddComponent<EntryScene>();
		root.AddComponent<Persistent>();

		BridgeConstructorApplication application = root.AddComponent<BridgeConstructorApplication>();
		application.applicationVersion = ApplicationVersion;
		application.firstScene = "StartMenu";
		application.shopURL = "https://store.example.invalid/bridge-constructor";
		application.shopURLFullVersion_PcMac = application.shopURL;
		application.webURL = "http://www.example.invalid/bridge-constructor";
		application.useSteam = true;

		Add<Cheat>(root, "Cheat");
		Localizer localizer = Add<Localizer>(root, "Localizer");
		localizer.textTable = new TextAsset(File.ReadAllText(LocalizationTablePath));

		CloudStorage cloudStorage = Add<CloudStorage>(root, "CloudStorage");
		cloudStorage.gameObject.AddComponent<BridgeConstructor.BridgeConstructorCloudStorageConfiguration>();
		Add<BridgeConstructor.CloudBecameAvailableDialog>(root, "CloudBecameAvailableDialog");
		Add<BridgeConstructor.ExternalChangeDetectedDialog>(root, "ExternalChangeDetectedDialog");

		// ShaderReferences requires Persistent, so it stands at the root of the scene.
		ShaderReferences shaderReferences = new GameObject("ShaderReferences").AddComponent<ShaderReferences>();
		shaderReferences.shaders = new string[] { "Diffuse", "Transparent/Diffuse", "Unlit/Texture" };

		Add<PlayerProfile>(root, "PlayerProfile");
		Add<RegionLoader>(root, "RegionLoader");
		Add<LevelLoader>(root, "LevelLoader");
		Add<ScreenController>(root, "ScreenController");
		Add<SetScreenAutoOrientation>(root, "ScreenAutoOrientation");
		SetDefaultSavegames(Add<SavegameController>(root, "SavegameController"));
		Add<Achievements>(root, "Achievements");
		Add<Leaderboards>(root, "Leaderboards");

		GamersNetworkInstantiator gamersNetworkInstantiator = Add<GamersNetworkInstantiator>(root, "GamersNetwork");
		gamersNetworkInstantiator.gamersNetworkPrefab_FULL = CreateGamersNetworkPrefab("GamersNetwork_FULL");
		gamersNetworkInstantiator.gamersNetworkPrefab_FREE = CreateGamersNetworkPrefab("GamersNetwork_FREE");
		Add<GamersNetworkInitialisation>(root, "GamersNetworkInitialisation");

		ComposeInAppStore(root);
		ComposeAdProvider(root);

		Add<AudioController>(root, "AudioController");
		Add<AudioSettings>(root, "AudioSettings");
		Add<GetSocialManager>(root, "GetSocialManager");
		Add<MonoHttpsWorkaround>(root, "MonoHttpsWorkaround");
		SetAppIDForUnlockCodeSystem unlockCodeSystem = Add<SetAppIDForUnlockCodeSystem>(root, "UnlockCodeSystem");
		unlockCodeSystem.productLine = "BridgeConstructor";
		unlockCodeSystem.appId_FULL = 2;
		unlockCodeSystem.appId_FREE = 1;
		unlockCodeSystem.codeVersion = 1;
		unlockCodeSystem.codeVersionSecret = 1;

		Add<Dlc1>(root, "Dlc1");
		Add<Dlc2Trains>(root, "Dlc2Trains");
		Winterworld winterworld = Add<Winterworld>(root, "Winterworld");
		winterworld.timeFrame.startMonth = 12;
		winterworld.timeFrame.startDay = 1;
		winterworld.timeFrame.days = 45;
		Add<Easterworld>(root, "Easterworld");
		Add<AppearingBanner>(root, "AppearingBanner");
		if (configure != null)
		{
			configure(root);
		}
	}

	static GameObject CreateGamersNetworkPrefab(string name)
	{
		GameObject prefab = EngineHost.CreatePrefab(name);
		prefab.AddComponent<GamersNetworkImplementation_Steam>();
		prefab.AddComponent<BridgeConstructorGamersNetwork>();
		return prefab;
	}

	static void ComposeInAppStore(GameObject root)
	{
		GameObject store = new GameObject("InAppStore");
		store.transform.parent = root.transform;
		store.AddComponent<SteamInAppStoreImplementation>();
		store.AddComponent<TordeRel.InAppStore.DebugInAppStoreImplementation>();
		BridgeConstructorInAppStore inAppStore = store.AddComponent<BridgeConstructorInAppStore>();
		inAppStore.productIDs = Enum.GetNames(typeof(InAppStoreManager.Product));
		GameObject purchaseDialogPrefab = EngineHost.CreatePrefab("InAppPurchaseDialog");
		purchaseDialogPrefab.AddComponent<BridgeConstructor.InAppPurchaseDialog>();
		SetSerializedField(inAppStore, "purchaseDialogPrefab", purchaseDialogPrefab);
		Add<InAppStoreDebugMenu>(root, "InAppStoreDebugMenu");
	}

	// The default bridges the game ships (src/Resources/DefaultSaves/Region<r>Level<l>.bridge), listed as the scene lists them.
	static void SetDefaultSavegames(SavegameController savegameController)
	{
		Type defaultSavegameType = typeof(SavegameController).GetNestedType("DefaultSavegame", System.Reflection.BindingFlags.NonPublic);
		string[] files = Directory.GetFiles(Path.Combine(AppContext.BaseDirectory, "Resources", "DefaultSaves"), "*.bridge");
		Array defaultSavegames = Array.CreateInstance(defaultSavegameType, files.Length);
		for (int i = 0; i < files.Length; ++i)
		{
			int region;
			int level;
			Identifier.ExtractRegionAndLevel(Path.GetFileNameWithoutExtension(files[i]), out region, out level);
			object defaultSavegame = Activator.CreateInstance(defaultSavegameType, true);
			SetSerializedField(defaultSavegame, "region", region);
			SetSerializedField(defaultSavegame, "level", level);
			SetSerializedField(defaultSavegame, "file", new TextAsset(File.ReadAllBytes(files[i])));
			defaultSavegames.SetValue(defaultSavegame, i);
		}
		SetSerializedField(savegameController, "defaultSavegames", defaultSavegames);
	}

	// Sets a private [SerializeField] as the scene file does.
	public static void SetSerializedField(object component, string fieldName, object value)
	{
		Type type = component.GetType();
		System.Reflection.FieldInfo field = null;
		while (field == null && type != null)
		{
			field = type.GetField(fieldName, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic);
			type = type.BaseType;
		}
		field.SetValue(component, value);
	}

	static void ComposeAdProvider(GameObject root)
	{
		GameObject ads = new GameObject("AdProvider");
		ads.transform.parent = root.transform;
		ads.AddComponent<TordeRel.AdProvider.AdProviderImplementation_Chartboost>();
		ads.AddComponent<TordeRel.AdProvider.AdProviderImplementation_Ogury>();
		ads.AddComponent<TordeRel.AdProvider.AdProviderImplementation_AdMob_FREE>();
		ads.AddComponent<TordeRel.AdProvider.AdProviderImplementation_AdMob_FULL>();
		ads.AddComponent<BridgeConstructorAdProvider>();
	}
}
