using System;
using System.Collections.Generic;
using System.Linq;
using TordeRel;
using UnityEngine;
using Xunit;

public class SeasonTests
{
	[Fact]
	public void SantaClausExplosionRainsParcelsPropelsVehiclesAndCountsUpToTheAchievement()
	{
		TestGame.StartLevel(8, 0);
		Achievements.Instance.winterworld_ParcelRain_SantaClausExplosionCount = 2;
		VehicleSpecs specs = Array.Find(BridgeController.Instance.vehicles, vehicle => vehicle.Prefab.name == "SantaClaus");
		GameObject santaClaus = null;
		Rigidbody near = null, far = null;
		EngineHost.Compose(() =>
		{
			// in place of the simulation (not in the files), which sends the vehicle over the bridge
			santaClaus = UnityEngine.Object.Instantiate(specs.Prefab, Vector3.zero, Quaternion.identity);
			near = new GameObject("Truck").AddComponent<Rigidbody>();
			near.transform.position = new Vector3(5, 0, 0);
			far = new GameObject("Car").AddComponent<Rigidbody>();
			far.transform.position = new Vector3(100, 0, 0);
		});
		List<string> achievements = UnityEngine.Object.FindObjectOfType<GamersNetworkImplementation_Steam>().reportedAchievements;
		List<int> counts = new List<int>();
		PlayerProfile.Instance.WinterworldSantaClausExplosionCountChanged += counts.Add;
		AudioController.Play(specs.runningSound);

		santaClaus.GetComponent<Explosion>().Explode();
		Assert.False(AudioController.IsPlaying(specs.runningSound));
		Assert.Null(GameObject.Find("ParcelRain(Clone)"));
		EngineHost.RunFrame();
		Assert.NotNull(GameObject.Find("ParcelRain(Clone)"));
		Assert.True(AudioController.IsPlaying(specs.explodedSound));
		Assert.Equal(10.0f * (1.0f - 5.0f / 15.0f), near.velocity.x, 3);
		Assert.Equal(Vector3.zero, far.velocity);
		Assert.DoesNotContain("Winterworld_ParcelRain", achievements);

		santaClaus.GetComponent<Explosion>().Explode();
		Assert.Equal(new[] { 1, 2 }, counts);
		Assert.Contains("Winterworld_ParcelRain", achievements);
		Assert.DoesNotContain(EngineHost.Log, line => line.StartsWith("Error: "));
	}

	[Theory]
	[InlineData(Cheat.State.Off, -10, 20, false, false)]
	[InlineData(Cheat.State.On, 30, 5, false, true)]
	[InlineData(Cheat.State.On, -10, 20, true, false)]
	[InlineData(Cheat.State.Auto, -10, 20, false, true)]
	[InlineData(Cheat.State.Auto, 5, 20, false, false)]
	[InlineData(Cheat.State.Auto, -30, 20, false, false)]
	[InlineData(Cheat.State.Auto, 2, 365, false, true)] // only last year's frame, over the new year, holds today
	public void WinterworldIsAvailableByCheatAndTimeFrameButNeverInTheDemo(Cheat.State cheat, int startInDays, int days, bool demo, bool available)
	{
		GameScenes.Start(TestFolders.NewDataFolder());
		Winterworld.Instance.timeFrame = TestGame.TimeFrameFrom(startInDays, days);
		Cheat.Instance.winterworld = cheat;
		BridgeConstructorApplication.Instance.isDemoVersion = demo;

		Assert.Equal(available, Winterworld.Instance.IsWorldAvailable());
	}

	[Theory]
	[InlineData(8, "santaclaus", "buttons_small_santaclaus_normal", "buttons_small_santaclaus_deactivated")]
	[InlineData(0, "juggernaut", "buttons_small_juggernaut_normal", "buttons_small_juggernaut_deactivated")]
	public void JuggernautLooksLikeSantaClausOnlyInTheWinterworld(int region, string sprite, string button, string deactivatedButton)
	{
		TestGame.StartLevel(region, 0);

		Assert.Equal(sprite, TestGame.SpriteName("JuggernautSprite"));
		Assert.Equal(button, TestGame.SpriteName("SimulateJuggernautButton"));
		Assert.Equal(deactivatedButton, TestGame.SpriteName("SimulateJuggernautButtonDeactivated"));
	}

	[Fact]
	public void ProgressSignsShowTheVehiclesThatPassedTheLevel()
	{
		GameScenes.StartToStartMenu(TestFolders.NewDataFolder());
		PlayerProfile.Instance.NotifyLevelAccomplished(8, 0, VehicleId.Car, 100, false);
		TestGame.LoadLevel(8, 0);
		GameObject car = GameObject.Find("CarProgressSign"), truck = GameObject.Find("TruckProgressSign");
		Assert.True(car.transform.GetChild(0).gameObject.activeSelf);
		Assert.False(truck.transform.GetChild(0).gameObject.activeSelf);

		PlayerProfile.Instance.NotifyLevelAccomplished(8, 0, VehicleId.Juggernaut, 100, false);
		Assert.True(truck.transform.GetChild(0).gameObject.activeSelf);
	}

	[Fact]
	public void ScreenshotGivesPngAndJpegOfItsSizeAndRestoresTheCamera()
	{
		TestGame.StartLevel(8, 0);
		Camera camera = GameObject.Find("SceneryCamera").GetComponent<Camera>();
		camera.rect = new Rect(0, 0, 0.5f, 0.5f);
		RenderTexture texture = new RenderTexture(64, 32, 24);

		Screenshooter.TakeScreenshot(camera, new Vector2(64, 32), texture);
		byte[] png = Screenshooter.GetRenderTextureAsPNG(new Vector2(64, 32), texture);
		byte[] jpeg = Screenshooter.Instance.GetRenderTextureAsJPEG(new Vector2(64, 32), texture, 75);

		Assert.Null(camera.targetTexture);
		Assert.Equal(new Rect(0, 0, 0.5f, 0.5f), camera.rect);
		Assert.Equal(new[] { 64, 32 }, new[] { BigEndian(png, 20), BigEndian(png, 24) });
		int segment = 2; // JPEG segments up to the frame header (SOF0): length, precision, height, width
		while (jpeg[segment + 1] != 0xC0)
		{
			segment += 2 + BigEndian(jpeg, segment + 4);
		}
		Assert.Equal(new[] { 64, 32 }, new[] { BigEndian(jpeg, segment + 9), BigEndian(jpeg, segment + 7) });
	}

	// The 16-bit big-endian number ending before the index.
	static int BigEndian(byte[] bytes, int end)
	{
		return bytes[end - 2] << 8 | bytes[end - 1];
	}

	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void WindmillTurnsByAngularSpeedTimesTime(bool useSystemTime)
	{
		TestGame.StartLevel(8, 0);
		RotatingObject windmill = GameObject.Find("SceneryWindmill").GetComponent<RotatingObject>();
		windmill.useSystemTime = useSystemTime;
		float angle = windmill.transform.rotation.eulerAngles.z;

		EngineHost.RunFor(1.0f);
		Assert.Equal(90.0f, windmill.transform.rotation.eulerAngles.z - angle, 0.01f);
	}

	[Fact]
	public void ScenerySpritesPickASpriteOfTheirRangeAndAreMirroredSideways()
	{
		TestGame.StartLevel(8, 0);
		GameObject scenery = GameObject.Find("ScenerySprite");
		scenery.GetComponent<tk2dSprite>().scale = Vector3.one;
		UnityEngine.Random.seed = 1;

		List<tk2dSprite> sprites = Enumerable.Range(0, 16).Select(i => UnityEngine.Object.Instantiate(scenery).GetComponent<tk2dSprite>()).ToList();
		EngineHost.RunFrame();
		Assert.All(sprites, sprite => Assert.InRange(sprite.spriteId, 0, 1));
		Assert.Contains(sprites, sprite => sprite.scale.Equals(new Vector3(-1, 1, 1)));
		Assert.All(sprites, sprite => Assert.Equal(1f, sprite.scale.z));
	}

	[Theory]
	[InlineData(2520, 1080, 21.0f / 16.0f)]
	[InlineData(1024, 768, 1.0f)]
	public void BackgroundWidensOnScreensWiderThan16By9(int width, int height, float scaleX)
	{
		GameScenes.StartToStartMenu(TestFolders.NewDataFolder());
		EngineHost.SetScreen(width, height, 96);
		TestGame.LoadLevel(8, 0);

		Assert.Equal(scaleX, GameObject.Find("SceneryBackground").transform.localScale.x, 4);
	}

	[Theory]
	[InlineData(1, 480, 0, WaterQuality.Low - 1)]
	[InlineData(1, 1024, 1, WaterQuality.Low - 1)]
	[InlineData(3, 1024, 3, WaterQuality.Medium)]
	[InlineData(4, 1024, 4, WaterQuality.Medium)] // "Beautiful" counts as Good by its place
	[InlineData(5, 1024, 5, WaterQuality.High)]
	public void QualityLevelAndWaterFollowTheGraphicsQuality(int level, int screenWidth, int newLevel, WaterQuality waterQuality)
	{
		GameScenes.StartToStartMenu(TestFolders.NewDataFolder());
		QualitySettings.SetQualityLevel(level);
		EngineHost.SetScreen(screenWidth, 768, 96);
		TestGame.LoadLevel(8, 0);

		WaterBase water = GameObject.Find("SceneryWater").GetComponent<WaterBase>();
		Assert.Equal(newLevel, QualitySettings.GetQualityLevel());
		Assert.Equal(waterQuality, water.waterQuality);
		Assert.Equal(waterQuality > WaterQuality.Low, water.edgeBlend);
		Assert.Null(water.GetComponent<GerstnerDisplace>());
		Assert.True(Shader.IsKeywordEnabled("WATER_VERTEX_DISPLACEMENT_OFF"));
	}

	[Theory]
	[InlineData(true, false, true)]
	[InlineData(false, false, false)]
	[InlineData(true, true, false)]
	public void PinJointsToggleShowsOnTheCheatGuiWhileBuilding(bool allowGui, bool simulating, bool pinned)
	{
		TestGame.StartLevel(8, 0);
		BridgeJoint.pinAllJoints = false;
		Cheat.Instance.allowGui = allowGui;
		BridgeController.Instance.isSimulationRunning = simulating;

		OldFingerGestures.FingerGestures.SimulateLongPress(new Vector2(10, 10));
		EngineHost.QueueGuiClick("Pin Joints");
		EngineHost.RunFrame();
		Assert.Equal(pinned, BridgeJoint.pinAllJoints);
	}
}
