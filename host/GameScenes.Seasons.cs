// The parts of a level scene that the seasonal worlds and the visual behaviours need: the Santa Claus vehicle, the
// Winterworld sprites and buttons, the vehicle progress signs, the scenery and the cheat GUI's joints pinner.
// Composed into every level scene by ComposeLevel.
using System.Collections.Generic;
using TordeRel;
using UnityEngine;

public static partial class GameScenes
{
	// The Santa Claus vehicle's prefab as a Winterworld level's bridge controller knows it, with its sounds: the
	// explosion and the body at its root and, two levels down, the parcel rain and the explosion counter. The
	// simulation sends instances of it over the bridge.
	static void AddSantaClausVehicle(BridgeController bridgeController)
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

		VehicleSpecs specs = new VehicleSpecs();
		specs.Prefab = prefab;
		specs.startingSound = "SantaClausStarting";
		specs.runningSound = "SantaClausRunning";
		specs.reachedGoalSound = "SantaClausReachedGoal";
		specs.explodedSound = "SantaClausExploded";
		List<VehicleSpecs> vehicles = new List<VehicleSpecs>(bridgeController.vehicles);
		vehicles.Add(specs);
		bridgeController.vehicles = vehicles.ToArray();
	}

	// The juggernaut's sprite and its simulate buttons (normal and deactivated) with the Winterworld's sprite
	// collection, which shows Santa Claus instead inside the Winterworld.
	static void ComposeSantaClausSprites()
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

	// The signs of the level's progress, one a vehicle: a sign's children show once the level has been passed with
	// its vehicle.
	static void ComposeVehicleProgressSigns()
	{
		foreach (VehicleId vehicleId in new VehicleId[] { VehicleId.Car, VehicleId.Truck, VehicleId.Juggernaut })
		{
			GameObject sign = new GameObject(vehicleId + "ProgressSign");
			new GameObject("Flag").transform.parent = sign.transform;
			SetSerializedField(sign.AddComponent<VehicleProgressVisibility>(), "vehicleId", vehicleId);
		}
	}

	// The level's scenery: the camera with the screenshooter, a turning windmill, the background widened on wide
	// screens with its material, a sprite of a random look, the water and the quality level, which follow the
	// graphics quality, the ghost line and an effect with its two particle prefabs.
	static void ComposeLevelScenery()
	{
		GameObject cameraObject = new GameObject("SceneryCamera");
		cameraObject.AddComponent<Camera>();
		cameraObject.AddComponent<Screenshooter>();

		RotatingObject windmill = new GameObject("SceneryWindmill").AddComponent<RotatingObject>();
		windmill.axis = Vector3.forward;
		windmill.angularSpeed = 90.0f;

		ScaleForWidescreen background = new GameObject("SceneryBackground").AddComponent<ScaleForWidescreen>();
		background.scaleX = true;
		background.gameObject.AddComponent<SetBackgroundMaterial>().background = new Material(Shader.Find("Unlit/Texture"));
		Add<MeshRenderer>(background.gameObject, "Background");

		tk2dSprite sprite = new GameObject("ScenerySprite").AddComponent<tk2dSprite>();
		sprite.Collection = Add<tk2dSpriteCollectionData>(sprite.gameObject, "ScenerySprites");
		sprite.Collection.spriteDefinitions = new tk2dSpriteDefinition[]
		{
			new tk2dSpriteDefinition { name = "tree_0" },
			new tk2dSpriteDefinition { name = "tree_1" },
		};
		sprite.gameObject.AddComponent<Tk2dSpriteRandomizer>().RangeEndExcl = 2;

		GameObject water = new GameObject("SceneryWater");
		water.AddComponent<WaterBase>();
		water.AddComponent<GerstnerDisplace>();
		water.AddComponent<AdjustWaterQuality>();
		new GameObject("SceneryQualityLevel").AddComponent<SetQualityLevel>();

		GameObject ghostline = new GameObject("Ghostline");
		ghostline.AddComponent<LineRenderer>().material = new Material(Shader.Find("Transparent/Diffuse"));
		new GameObject("End").transform.parent = ghostline.transform;
		ghostline.AddComponent<GhostlineUV>();

		InstantiateEffect effect = new GameObject("SceneryEffect").AddComponent<InstantiateEffect>();
		effect.ParticlePrefab = EngineHost.CreatePrefab("EffectParticles");
		effect.ParticlePrefab.AddComponent<ParticleSystem>();
		effect.ParticlePrefab2 = EngineHost.CreatePrefab("EffectParticles2");
		effect.ParticlePrefab2.AddComponent<ParticleSystem>();
	}

	// The cheat GUI (shown and hidden by a long press, where cheats are allowed) with the joints pinner's toggle.
	static void ComposeCheatGuiWithJointsPinner()
	{
		ComposeCheatGuiToggler(null).AddComponent<JointsPinner>();
	}
}
