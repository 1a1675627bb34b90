using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using TordeRel;
using TordeRel.CloudStorage;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class CloudStorageTests
{
	const string keepLocal = "Keep the progress on this device";
	const string takeCloud = "Take the progress from the cloud";
	const string confirmDialogShown = "CloudStorage: Displaying dialog to notify user about cloud changes. ";
	const string decisionDialogShown = "CloudStorage: Displaying dialog to let user decide how to proceed after cloud became available with local changes. ";

	// A cloud the test controls; the game's configuration only ever gives an UnavailableCloud.
	class TestCloud : ICloud
	{
		public event Action<List<CloudChange>> FileSystemChanged;
		public event Action<bool> FileSystemAvailabilityChanged;
		public bool available = true;
		public bool perFile;
		public bool writable = true;
		public Dictionary<string, byte[]> files = new Dictionary<string, byte[]>();

		public IEnumerator Initialize() { yield break; }
		public bool FileSystemIsAvailable { get { return available; } }
		public bool canDetectChangesPerFile { get { return perFile; } }
		public List<string> GetFiles() { return files.Keys.ToList(); }
		public byte[] ReadAllBytes(string path) { return files[path]; }
		public void WriteAllBytes(string path, byte[] bytes)
		{
			if (!writable)
			{
				throw new IOException("The cloud refused the write.");
			}
			files[path] = bytes;
		}
		public void FileDelete(string path) { files.Remove(path); }

		public void Change(params CloudChange[] changes) { FileSystemChanged(changes.ToList()); }

		public void SetAvailable(bool isAvailable)
		{
			available = isAvailable;
			FileSystemAvailabilityChanged(isAvailable);
		}
	}

	class TestCloudConfiguration : CloudStorageConfiguration
	{
		public CloudContext context;
		public override CloudContext Context { get { return context; } }
	}

	// What the GUI drew in the last frame.
	static List<string> Drawn
	{
		get { return EngineHost.DrawnGuiTexts; }
	}

	static int LocalChangesFlag
	{
		get { return PlayerPrefs.GetInt("HasLocalChangesWithoutCloudKnowing"); }
	}

	// Starts the game with a TestCloud in the entry scene in place of the configured cloud.
	static TestCloud StartWithCloud(string data, bool perFile)
	{
		TestCloud cloud = new TestCloud { perFile = perFile };
		GameScenes.StartToStartMenu(data, root =>
		{
			GameObject storage = GameObject.Find("CloudStorage");
			UnityEngine.Object.DestroyImmediate(storage.GetComponent<CloudStorageConfiguration>());
			TestCloudConfiguration configuration = storage.AddComponent<TestCloudConfiguration>();
			configuration.context = new CloudContext(configuration, cloud, 1);
		});
		return cloud;
	}

	// Runs frames and notes each scene that became active.
	static void RunFrames(int frames, List<string> scenes)
	{
		for (int i = 0; i < frames; i++)
		{
			EngineHost.RunFrame();
			string scene = SceneManager.GetActiveScene().name;
			if (scenes.LastOrDefault() != scene)
			{
				scenes.Add(scene);
			}
		}
	}

	[Fact]
	public void StartSynchronizesAndTheCloudCheatsRunBothDialogsBackToTheStartMenu()
	{
		string data = TestFolders.NewDataFolder();
		GameScenes.StartToStartMenu(data);
		Assert.Contains("Log: CloudStorage: CloudStorage changed state Synchronizing -> Synchronized", EngineHost.Log);
		Assert.True(File.Exists(Path.Combine(data, PlayerProfile.persistentProfileFilename)));
		Assert.Contains(PlayerProfile.persistentProfileFilename, CloudStorage.Instance.Cheat_GetLocalFiles());
		Assert.Equal(1, LocalChangesFlag);
		PlayerProfile.AddIngameCredits(25);
		int credits = PlayerProfile.Instance.ingameCredits;
		List<string> scenes = new List<string> { "StartMenu" };

		Cheat.Instance.allowGui = true;
		Cheat.Instance.gameObject.AddComponent<TordeRel.CheatGui.CheatGui>(); // shown, as the long press shows it
		EngineHost.QueueGuiClick("Cloud Cheats");
		EngineHost.QueueGuiClick("Cloud Available");
		RunFrames(3, scenes);
		Assert.Contains(keepLocal, Drawn);
		EngineHost.QueueGuiClick(keepLocal);
		RunFrames(10, scenes);
		Assert.Equal(new[] { "StartMenu", "Empty", "GameLoadingScreen", "StartMenu" }, scenes);
		Assert.Contains("Log: Deserializing Profile from file: " + data + "/" + PlayerProfile.persistentProfileFilename, EngineHost.Log);
		Assert.Equal(credits, PlayerProfile.Instance.ingameCredits);

		scenes.RemoveRange(0, 3);
		EngineHost.QueueGuiClick("Cloud Change");
		RunFrames(2, scenes);
		EngineHost.QueueGuiClick("Load the new progress");
		// The dialog waits ten seconds of real time, showing the loading dots.
		Stopwatch waited = Stopwatch.StartNew();
		HashSet<string> loadingTexts = new HashSet<string>();
		while (SceneManager.GetActiveScene().name != "StartMenu" && waited.Elapsed.TotalSeconds < 15)
		{
			RunFrames(1, scenes);
			loadingTexts.UnionWith(Drawn.Where(text => text.StartsWith("Loading")));
			Thread.Sleep(50);
		}
		Assert.Equal(new[] { "Loading    .", "Loading    ..", "Loading    ..." }, loadingTexts.OrderBy(text => text.Length));
		Assert.InRange(waited.Elapsed.TotalSeconds, 10, 15);
		Assert.Equal(new[] { "StartMenu", "Empty", "GameLoadingScreen", "StartMenu" }, scenes);
		Assert.DoesNotContain(EngineHost.Log, line => line.StartsWith("Error: "));
	}

	// The cloud is lost, or it refuses the write.
	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void AWriteMarksLocalChangesOnlyWhenTheCloudMissesIt(bool lost)
	{
		string data = TestFolders.NewDataFolder();
		TestCloud cloud = StartWithCloud(data, true);
		CloudStorage.WriteAllBytes(data + "/Local.dat", new byte[] { 1 });
		Assert.Equal(0, LocalChangesFlag);
		Assert.Equal(new byte[] { 1 }, cloud.files["Local.dat"]);

		if (lost)
		{
			cloud.SetAvailable(false);
		}
		else
		{
			cloud.writable = false;
		}
		CloudStorage.WriteAllBytes(data + "/Local.dat", new byte[] { 2 });
		Assert.Equal(1, LocalChangesFlag);
		Assert.Equal(new byte[] { 1 }, cloud.files["Local.dat"]);
	}

	// secondsAfterOurWrite: the cloud's time of the change after our own write of the file (null: no time).
	[Theory]
	[InlineData(true, ".DS_Store", CloudChange.Change.Added, 60, false)]
	[InlineData(true, "Other.dat", CloudChange.Change.Removed, null, false)]
	[InlineData(true, "Other.dat", CloudChange.Change.Added, null, true)]
	[InlineData(true, "Profile.dat", CloudChange.Change.Changed, -2, false)]
	[InlineData(true, "Profile.dat", CloudChange.Change.Changed, 3, true)]
	[InlineData(true, "Profile.dat", CloudChange.Change.Changed, null, false)]
	[InlineData(false, "Profile.dat", CloudChange.Change.Changed, 2, false)]
	[InlineData(false, "Profile.dat", CloudChange.Change.Changed, 3, true)]
	[InlineData(false, "Other.dat", CloudChange.Change.Added, 0, true)]
	[InlineData(false, "Profile.dat", CloudChange.Change.Changed, null, false)]
	[InlineData(false, "Other.dat", CloudChange.Change.Changed, null, true)]
	public void ACloudChangeAsksForConfirmationOnlyWhenItIsNotOurOwn(bool perFile, string path, CloudChange.Change change, int? secondsAfterOurWrite, bool isExternal)
	{
		TestCloud cloud = StartWithCloud(TestFolders.NewDataFolder(), perFile);
		DateTime ourWrite;
		if (!WriteTimes.TryGetWriteTime(path, out ourWrite))
		{
			ourWrite = DateTime.UtcNow;
		}
		DateTime? time = secondsAfterOurWrite == null ? (DateTime?)null : ourWrite.AddSeconds(secondsAfterOurWrite.Value);

		cloud.Change(new CloudChange { path = path, change = change, time = time });

		Assert.Equal(isExternal, EngineHost.Log.Contains("Log: " + confirmDialogShown));
		Assert.DoesNotContain("Log: " + decisionDialogShown, EngineHost.Log);
	}

	[Fact]
	public void ToggleLogChangesLogsEachChangeOfACloudThatReportsPerFile()
	{
		TestCloud cloud = StartWithCloud(TestFolders.NewDataFolder(), true);
		MethodInfo toggle = typeof(CloudStorage).GetMethods(BindingFlags.Instance | BindingFlags.NonPublic)
			.Single(method => method.IsDefined(typeof(TordeRel.CheatGui.CheatGuiInvokableAttribute)));
		CloudChange hidden = new CloudChange { path = ".hidden", change = CloudChange.Change.Added };

		toggle.Invoke(CloudStorage.Instance, null);
		cloud.Change(hidden);
		Assert.Contains("Log: CloudStorage: The changes are:\n  Added   .hidden (ignored)", EngineHost.Log);

		EngineHost.Log.Clear();
		toggle.Invoke(CloudStorage.Instance, null);
		cloud.Change(hidden);
		Assert.DoesNotContain(EngineHost.Log, line => line.Contains("The changes are:"));
	}

	// Local changes the cloud does not know: the player decides when the cloud returns, or when it reports a change.
	[Theory]
	[InlineData(false, keepLocal)]
	[InlineData(true, takeCloud)]
	public void WithLocalChangesTheCloudDoesNotKnowThePlayerDecidesWhichFilesWin(bool byCloudChange, string button)
	{
		string data = TestFolders.NewDataFolder();
		TestCloud cloud = StartWithCloud(data, true);
		CloudStorage.WriteAllBytes(data + "/Local.dat", new byte[] { 1 });
		cloud.SetAvailable(false);
		CloudStorage.WriteAllBytes(data + "/Local.dat", new byte[] { 2 });
		cloud.files["Cloud.dat"] = new byte[] { 3 };

		cloud.available = true;
		if (byCloudChange)
		{
			cloud.Change(new CloudChange { path = "Cloud.dat", change = CloudChange.Change.Added });
		}
		else
		{
			cloud.SetAvailable(true);
		}
		Assert.Contains("Log: " + decisionDialogShown, EngineHost.Log);
		Assert.Equal(0, LocalChangesFlag);
		cloud.Change(new CloudChange { path = "Cloud.dat", change = CloudChange.Change.Added });
		Assert.Contains("Log: CloudStorage: CloudStorage is in state WaitingForCloudBecameAvailableDecision, ignoring cloud change.", EngineHost.Log);
		EngineHost.RunFrame();
		EngineHost.QueueGuiClick(button);
		GameScenes.RunUntilScene("StartMenu", 100);

		bool local = button == keepLocal;
		Assert.Equal(new byte[] { (byte)(local ? 2 : 1) }, File.ReadAllBytes(data + "/Local.dat"));
		Assert.Equal(new byte[] { (byte)(local ? 2 : 1) }, cloud.files["Local.dat"]);
		Assert.Equal(!local, File.Exists(data + "/Cloud.dat"));
		Assert.Equal(!local, cloud.files.ContainsKey("Cloud.dat"));
		Assert.DoesNotContain(EngineHost.Log, line => line.StartsWith("Error: "));
	}
}
