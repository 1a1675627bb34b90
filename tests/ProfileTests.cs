using System;
using System.IO;
using System.Linq;
using ProtoBuf;
using TordeRel;
using TordeRel.UnlockCode;
using UnityEngine;
using Xunit;
using Version = PersistentProfile.Version;

public class ProfileTests
{
	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void ProgressMadeAfterTheStartIsSavedOnQuitOrPauseAndLoadedOnRestart(bool pause)
	{
		string data = TestFolders.NewDataFolder();
		PlayerProfile profile = StartGame(data);
		Assert.Equal(10, profile.ingameCredits);

		profile.NotifyLevelAccomplished(0, 0, VehicleId.Truck, 500, false);
		profile.ingameCredits = 25;
		profile.IsHintTutorialPassed = true;
		if (pause)
		{
			EngineHost.Pause(true);
		}
		else
		{
			Application.Quit();
		}

		profile = StartGame(data);
		Assert.True(profile.IsTruckAccomplished(0, 0, false));
		Assert.Equal(500, profile.GetGlobalScore());
		Assert.Equal(25, profile.ingameCredits);
		Assert.True(profile.IsHintTutorialPassed);
	}

	[Fact]
	public void AProfileThatCannotBeSerializedIsReportedUnsavedAndNothingIsWritten()
	{
		string path = TestFolders.NewDataFolder() + "/" + PlayerProfile.persistentProfileFilename;
		PersistentProfile profile = new PersistentProfile { levelProfiles = new LevelProfile[] { null } };

		Assert.False(PlayerProfile.Serialize(path, profile));
		Assert.False(File.Exists(path));
	}

	[Fact]
	public void ProfileOfVersion1_2MovesLevelsAndTheirSavegamesToTheNewLevelOrder()
	{
		string data = TestFolders.NewDataFolder();
		PersistentProfile old = new PersistentProfile { levelProfiles = NewLevels(5 * 6) };
		old.levelProfiles[1].maxScore = 300; // v1.2 had 6 levels a region: region 0 level 1, now level 2
		old.levelProfiles[1].vehiclePassedID = VehicleId.Car;
		WriteProfile(data, old);
		Directory.CreateDirectory(data + "/Region0/Level1");
		File.WriteAllText(data + "/Region0/Level1/Savegame0.bridge", "bridge");

		PlayerProfile profile = StartGame(data);

		Assert.Equal(300, profile.GetHighScore(0, 2));
		Assert.False(profile.IsAccomplished(0, 1, true));
		Assert.Equal("bridge", File.ReadAllText(data + "/Region0/Level2/Savegame0.bridge"));
		Assert.False(Directory.Exists(data + "/Region0_old"));
		Assert.Equal(50, profile.ingameCredits); // a new player's 10, times 5 at the DLC1 credit split
		Assert.Equal(Version.AddedDlc2Trains, TestGame.ReadProfile(data).saveGameVersion);
	}

	[Theory]
	[InlineData(Version.AddedDlc1, 8 * 8, 35)]
	[InlineData(Version.InAppCreditSplitDlc1, 8 * 8, 7)]
	[InlineData(Version.AddedWinterworld, 9 * 8, 7)]
	[InlineData(Version.AddedEasterworld, 10 * 8, 7)]
	public void OlderProfileKeepsItsProgressAndUpgradesStepByStep(Version version, int levelCount, int expectedCredits)
	{
		string data = TestFolders.NewDataFolder();
		PersistentProfile old = new PersistentProfile { saveGameVersion = version, levelProfiles = NewLevels(levelCount) };
		old.levelProfiles[levelCount - 1].maxScore = 40;
		old.ingameCredits.Set(7);
		WriteProfile(data, old);

		PlayerProfile profile = StartGame(data);

		Assert.Equal(expectedCredits, profile.ingameCredits);
		Assert.Equal(40, profile.GetGlobalScore());
		PersistentProfile saved = TestGame.ReadProfile(data);
		Assert.Equal(Version.AddedDlc2Trains, saved.saveGameVersion);
		Assert.Equal(104, saved.levelProfiles.Length);
	}

	[Fact]
	public void CreditsEditedOutsideTheGameAreRefusedAndSetToZero()
	{
		string data = TestFolders.NewDataFolder();
		PersistentProfile edited = new PersistentProfile();
		edited.Initialize(13, 8);
		edited.ingameCredits.Set(10);
		typeof(PersistentProfile.ProtectedInt).GetField("storedValue", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(edited.ingameCredits, 999);
		WriteProfile(data, edited);

		PlayerProfile profile = StartGame(data);

		Assert.Equal(0, profile.ingameCredits);
		Assert.Contains("Error: Invalid inGameCredits value", EngineHost.Log);
		Assert.True(PlayerProfile.AddIngameCredits(3));
		Assert.Equal(3, profile.ingameCredits);
	}

	[Theory]
	[InlineData(-10, true, 0)]
	[InlineData(-11, false, 10)]
	public void AddingCreditsRefusesToSpendMoreThanThePlayerHas(int amount, bool expectedDone, int expectedCredits)
	{
		string data = TestFolders.NewDataFolder();
		PlayerProfile profile = StartGame(data);

		Assert.Equal(expectedDone, PlayerProfile.AddIngameCredits(amount));
		Assert.Equal(expectedCredits, profile.ingameCredits);
		Assert.Equal(expectedCredits, StartGame(data).ingameCredits);
	}

	[Theory]
	[InlineData(0, VehicleId.Car, false, 0.75f / 8)]
	[InlineData(0, VehicleId.Truck, false, 1f / 8)]
	[InlineData(0, VehicleId.Truck, true, 0.5f / 8)]
	[InlineData(5, VehicleId.Truck, false, 0.83f / 8)]
	[InlineData(5, VehicleId.Juggernaut, false, 1f / 8)]
	[InlineData(5, VehicleId.Juggernaut, true, 0.5f / 8)]
	[InlineData(9, VehicleId.Juggernaut, false, 1f / 5)]
	[InlineData(10, VehicleId.Car, true, 0.17f / 6)]
	public void CompletionPercentageWeighsTheVehicleOverTheRegionsUsedLevels(int region, VehicleId vehicle, bool freeBuildMode, float expected)
	{
		PlayerProfile profile = StartGame(TestFolders.NewDataFolder());

		profile.NotifyLevelAccomplished(region, 0, vehicle, 100, freeBuildMode);

		Assert.Equal(expected, profile.GetCompletionPercentage(region), 5);
	}

	[Fact]
	public void JuggernautCountsInTheDefaultWorldOnceItIsCompletedWithTrucks()
	{
		PlayerProfile profile = StartGame(TestFolders.NewDataFolder());
		PassWorld(profile, 0, 4, VehicleId.Truck);
		Assert.Equal(0.83f, profile.GetCompletionPercentage(0), 5);

		profile.NotifyLevelAccomplished(0, 0, VehicleId.Juggernaut, 100, false);

		Assert.Equal((7 * 0.83f + 1f) / 8, profile.GetCompletionPercentage(0), 5);
	}

	[Theory]
	[InlineData(1, 0, 7, true)]
	[InlineData(1, 0, 6, false)]
	[InlineData(12, 11, 5, true)]
	[InlineData(12, 11, 4, false)]
	[InlineData(10, 0, 0, true)]
	public void RegionIsActiveWhenFirstOfItsWorldOrTheLastLevelBeforeIsPassed(int region, int passedRegion, int passedLevel, bool expected)
	{
		PlayerProfile profile = StartGame(TestFolders.NewDataFolder());

		profile.NotifyLevelAccomplished(passedRegion, passedLevel, VehicleId.Car, 10, true);

		Assert.Equal(expected, profile.IsActiveRegion(region));
	}

	[Theory]
	[InlineData("IsLastDefaultWorldLevelFinishedAndReset", 4, 7)]
	[InlineData("IsLastDlc1WorldLevelFinishedAndReset", 7, 7)]
	[InlineData("IsLastWinterworldLevelFinishedAndReset", 8, 7)]
	[InlineData("IsLastEasterworldLevelFinishedAndReset", 9, 4)]
	[InlineData("IsLastDlc2TrainsLevelFinishedAndReset", 12, 5)]
	public void PassingTheLastLevelOfAWorldTheFirstTimeIsReportedOnce(string flag, int region, int level)
	{
		PlayerProfile profile = StartGame(TestFolders.NewDataFolder());

		profile.NotifyLevelAccomplished(region, level, VehicleId.Car, 10, false);
		Assert.True(Flag(profile, flag, false));
		Assert.True(Flag(profile, flag, true));
		Assert.False(Flag(profile, flag, true));

		profile.NotifyLevelAccomplished(region, level, VehicleId.Car, 10, false);
		Assert.False(Flag(profile, flag, true));
	}

	[Theory]
	[InlineData("IsDefaultWorldCompletedWithTrucksAndReset", 0, 4, VehicleId.Truck)]
	[InlineData("IsDlc1WorldCompletedWithJuggernautAndReset", 5, 7, VehicleId.Juggernaut)]
	[InlineData("IsWinterworldCompletedWithTrucksAndReset", 8, 8, VehicleId.Truck)]
	[InlineData("IsEasterworldCompletedWithJuggernautAndReset", 9, 9, VehicleId.Juggernaut)]
	[InlineData("IsDlc2TrainsCompletedWithTrucksAndReset", 10, 12, VehicleId.Truck)]
	public void PassingEveryLevelOfAWorldWithAVehicleIsReportedOnce(string flag, int firstRegion, int lastRegion, VehicleId vehicle)
	{
		PlayerProfile profile = StartGame(TestFolders.NewDataFolder());

		PassWorld(profile, firstRegion, lastRegion, vehicle);

		Assert.True(Flag(profile, flag, true));
		Assert.False(Flag(profile, flag, true));
	}

	[Fact]
	public void UnaccomplishingTheLastLevelOfTheLastRegionClearsItAndTheWorldFlags()
	{
		PlayerProfile profile = StartGame(TestFolders.NewDataFolder());
		profile.NotifyLevelAccomplished(4, 7, VehicleId.Car, 10, false);
		profile.NotifyLevelAccomplished(12, 5, VehicleId.Car, 20, false);

		profile.NotifyLevelUnaccomplished(12, 5);

		Assert.False(profile.IsAccomplished(12, 5, true));
		Assert.Equal(10, profile.GetGlobalScore());
		Assert.False(profile.IsLastDefaultWorldLevelFinishedAndReset());
		Assert.False(profile.IsLastDlc2TrainsLevelFinishedAndReset());
	}

	[Fact]
	public void NewHighScoreIsReportedOnceAsFirstOrImproved()
	{
		PlayerProfile profile = StartGame(TestFolders.NewDataFolder());

		profile.NotifyLevelAccomplished(0, 0, VehicleId.Car, 100, false);
		Assert.Equal(1, profile.IsNewHighScoreAndReset());
		Assert.Equal(0, profile.IsNewHighScoreAndReset());
		profile.NotifyLevelAccomplished(0, 0, VehicleId.Car, 150, false);
		Assert.Equal(2, profile.IsNewHighScoreAndReset());
		profile.NotifyLevelAccomplished(0, 0, VehicleId.Car, 120, false);
		Assert.Equal(0, profile.IsNewHighScoreAndReset());
		Assert.Equal(150, profile.GetHighScore(0, 0));
	}

	[Theory]
	[InlineData(VehicleId.none, 10, "Invalid vehicleIndex")]
	[InlineData(VehicleId.Car, -1, "Invalid score")]
	public void InvalidVehicleOrNegativeScoreIsRefused(VehicleId vehicle, int score, string message)
	{
		PlayerProfile profile = StartGame(TestFolders.NewDataFolder());

		Assert.Equal(message, Assert.Throws<ArgumentException>(() => profile.NotifyLevelAccomplished(0, 0, vehicle, score, false)).Message);
		Assert.False(profile.IsAccomplished(0, 0, true));
	}

	[Theory]
	[InlineData(-1)]
	[InlineData(13)]
	public void UnknownRegionIsRefused(int region)
	{
		PlayerProfile profile = StartGame(TestFolders.NewDataFolder());

		Assert.Throws<ArgumentException>(() => profile.IsActiveRegion(region));
	}

	[Fact]
	public void AcceptedServiceCodesAreSavedAtOnceAndKeptAfterRestart()
	{
		string data = TestFolders.NewDataFolder();
		StartGame(data);
		Flurry.loggedEvents.Clear();
		try
		{
			ServiceCodeHandler.HandleAcceptedCode(ServiceCodeHandler.Grant.Currency, 0, 5);
			ServiceCodeHandler.HandleAcceptedCode(ServiceCodeHandler.Grant.Level, 3, 2);
			ServiceCodeHandler.HandleAcceptedCode(ServiceCodeHandler.Grant.Special, 0, 0);
			ServiceCodeHandler.HandleAcceptedCode(ServiceCodeHandler.Grant.Special, 1, 0);
			ServiceCodeHandler.HandleAcceptedCode(ServiceCodeHandler.Grant.Special, 2, 0);
			Assert.Equal(5, Flurry.loggedEvents.Count(name => name == "ServiceCode"));
			InAppStoreManager.freeBuildModeUnlocked = false;
			File.Delete(Path.Combine(data, "PlayerPrefs.txt")); // the unlocks now come from the profile only

			PlayerProfile profile = StartGame(data);

			Assert.Equal(15, profile.ingameCredits);
			Assert.True(profile.IsTruckAccomplished(3, 2, true));
			Assert.False(profile.IsAccomplished(3, 2, false));
			Assert.True(InAppStoreManager.freeBuildModeUnlocked);
			Assert.True(Dlc1.Instance.IsAcquired());
			Assert.True(Dlc2Trains.Instance.IsAcquired());
		}
		finally
		{
			InAppStoreManager.freeBuildModeUnlocked = false;
		}
	}

	[Theory]
	[InlineData(2, 3, 0, 1, 1, 10)]
	[InlineData(7, 1, 5, 5, 7, 8)]
	[InlineData(11, 4, 10, 10, 2, 3)]
	public void ServiceCodeUnlocksTheLevelsOfItsWorldUpToTheGivenLevel(int package, int level, int firstRegion, int lastRegion, int lastLevel, int expectedCount)
	{
		PlayerProfile profile = StartGame(TestFolders.NewDataFolder());

		ServiceCodeHandler.HandleAcceptedCode(ServiceCodeHandler.Grant.AllLevelsUpToGivenLevel, package, level);

		int unlocked = Enumerable.Range(0, 13 * 8).Count(index => profile.IsTruckAccomplished(index / 8, index % 8, true));
		Assert.Equal(expectedCount, unlocked);
		Assert.True(profile.IsAccomplished(firstRegion, 0, true));
		Assert.True(profile.IsAccomplished(lastRegion, lastLevel, true));
	}

	static PlayerProfile StartGame(string data)
	{
		GameScenes.StartToStartMenu(data);
		return PlayerProfile.Instance;
	}

	static void PassWorld(PlayerProfile profile, int firstRegion, int lastRegion, VehicleId vehicle)
	{
		for (int region = firstRegion; region <= lastRegion; region++)
		{
			for (int level = 0; level < LevelLoader.GetUsedLevelCountForRegion(region); level++)
			{
				profile.NotifyLevelAccomplished(region, level, vehicle, 10, false);
			}
		}
	}

	static bool Flag(PlayerProfile profile, string method, bool doReset)
	{
		return (bool)typeof(PlayerProfile).GetMethod(method).Invoke(profile, new object[] { doReset });
	}

	static LevelProfile[] NewLevels(int count)
	{
		return Enumerable.Range(0, count).Select(index => new LevelProfile()).ToArray();
	}

	static void WriteProfile(string data, PersistentProfile profile)
	{
		using (FileStream stream = File.Create(Path.Combine(data, PlayerProfile.persistentProfileFilename)))
		{
			new BridgeConstructorSerializer().SerializeWithLengthPrefix(stream, profile, typeof(PersistentProfile), PrefixStyle.Fixed32, 0);
		}
	}
}
