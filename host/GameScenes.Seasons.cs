// The parts of a level scene that the seasonal worlds and the visual behaviours need: the Santa Claus vehicle, the
// Winterworld sprites and buttons, the vehicle progress signs, the scenery and the cheat GUI's joints pinner.
// Composed into the active level scene (EngineHost.Compose), beside what the level scene itself holds.
using System.Collections.Generic;
using TordeRel;
using UnityEngine;

public static partial class GameScenes
{
	// The Santa Claus vehicle as a Winterworld level sends it over the bridge: an instance of its prefab with the
	// explosion and the body at its root and, two levels down, the parcel rain and the explosion counter. The level's
	// bridge controller knows its prefab and its sounds.
	public static GameObject ComposeSantaClausVehicle(Vector3 position)
	{
		GameObject prefab = EngineHost.CreatePrefab("SantaClaus");
		prefab.AddComponent<Explosion>();
		prefab.AddComponent<Rigidbody>();
		GameObject sled = new GameObject("Sled");
		sled.transform.parent = prefab.transform;
		GameObject parcels = new GameObject("Parcels");
		parcels.transform.parent = sled.transform;
		ExplodeSantaClaus explodeSantaClaus = parcels.AddComponent<ExplodeSantaClaus>();
		explodeSantaClaus.prefab = EngineHost.CreatePrefab("ParcelRain");
		parcels.AddComponent<CountSantaClausExplosions>();

		BridgeController bridgeController = BridgeController.Instance;
		VehicleSpecs specs = new VehicleSpecs();
		specs.Prefab = prefab;
		specs.startingSound = "SantaClausStarting";
		specs.runningSound = "SantaClausRunning";
		specs.reachedGoalSound = "SantaClausReachedGoal";
		specs.explodedSound = "SantaClausExploded";
		List<VehicleSpecs> vehicles = new List<VehicleSpecs>(bridgeController.vehicles);
		vehicles.Add(specs);
		bridgeController.vehicles = vehicles.ToArray();

		return (GameObject)Object.Instantiate(prefab, position, Quaternion.identity);
	}

	// The juggernaut's sprite and its simulate buttons (normal and deactivated) with the Winterworld's sprite
	// collection, which shows Santa Claus instead inside the Winterworld.
	public static void ComposeSantaClausSprites()
	{
		GameObject hud = new GameObject("WinterworldHud");
		tk2dSpriteCollectionData levelSprites = AddSpriteCollection(hud);
		tk2dSpriteCollectionData winterworldSprites = Add<tk2dSpriteCollectionData>(hud, "WinterworldSprites");
		winterworldSprites.spriteDefinitions = new tk2dSpriteDefinition[]
		{
			new tk2dSpriteDefinition { name = "santaclaus" },
			new tk2dSpriteDefinition { name = "buttons_small_santaclaus_normal" },
			new tk2dSpriteDefinition { name = "buttons_small_santaclaus_active" },
			new tk2dSpriteDefinition { name = "buttons_small_santaclaus_deactivated" },
		};

		tk2dSprite juggernaut = Add<tk2dSprite>(hud, "JuggernautSprite");
		levelSprites.spriteDefinitions = new tk2dSpriteDefinition[]
		{
			new tk2dSpriteDefinition { name = "juggernaut" },
			new tk2dSpriteDefinition { name = "buttons_small_juggernaut_normal" },
			new tk2dSpriteDefinition { name = "buttons_small_juggernaut_deactivated" },
		};
		juggernaut.Collection = levelSprites;
		SantaClausSprite santaClausSprite = juggernaut.gameObject.AddComponent<SantaClausSprite>();
		SetSerializedField(santaClausSprite, "spriteCollectionData", winterworldSprites);
		SetSerializedField(santaClausSprite, "spriteName", "santaclaus");

		AddSantaClausSimulateButton(hud, "SimulateJuggernautButton", levelSprites, winterworldSprites, "buttons_small_juggernaut_normal");
		AddSantaClausSimulateButton(hud, "SimulateJuggernautButtonDeactivated", levelSprites, winterworldSprites, "buttons_small_juggernaut_deactivated");
	}

	static void AddSantaClausSimulateButton(GameObject parent, string name, tk2dSpriteCollectionData levelSprites,
		tk2dSpriteCollectionData winterworldSprites, string look)
	{
		SpriteButton button = AddSpriteButton(parent, name, levelSprites);
		button.up = look;
		button.over = look;
		button.down = look;
		button.disabled = look;
		button.GetComponent<tk2dSprite>().SetSprite(look);
		SantaClausSimulateButton santaClausButton = button.gameObject.AddComponent<SantaClausSimulateButton>();
		SetSerializedField(santaClausButton, "spriteCollectionData", winterworldSprites);
	}

	// A sign of the level's progress: its children show once the level has been passed with the vehicle.
	public static VehicleProgressVisibility ComposeVehicleProgressSign(VehicleId vehicleId)
	{
		GameObject sign = new GameObject(vehicleId + "ProgressSign");
		new GameObject("Flag").transform.parent = sign.transform;
		VehicleProgressVisibility visibility = sign.AddComponent<VehicleProgressVisibility>();
		SetSerializedField(visibility, "vehicleId", vehicleId);
		return visibility;
	}

	// The level's scenery: the camera with the screenshooter, a turning windmill, the background widened on wide
	// screens, the water and the quality level, which follow the graphics quality.
	public static void ComposeLevelScenery()
	{
		GameObject cameraObject = new GameObject("SceneryCamera");
		cameraObject.AddComponent<Camera>();
		cameraObject.AddComponent<Screenshooter>();

		RotatingObject windmill = new GameObject("SceneryWindmill").AddComponent<RotatingObject>();
		windmill.axis = Vector3.forward;
		windmill.angularSpeed = 90.0f;

		ScaleForWidescreen background = new GameObject("SceneryBackground").AddComponent<ScaleForWidescreen>();
		background.scaleX = true;

		GameObject water = new GameObject("SceneryWater");
		water.AddComponent<WaterBase>();
		water.AddComponent<GerstnerDisplace>();
		water.AddComponent<AdjustWaterQuality>();
		new GameObject("SceneryQualityLevel").AddComponent<SetQualityLevel>();
	}

	// The cheat GUI (shown and hidden by a long press, where cheats are allowed) with the joints pinner's toggle.
	public static void ComposeCheatGuiWithJointsPinner()
	{
		ComposeCheatGuiToggler(null).AddComponent<JointsPinner>();
	}
}
