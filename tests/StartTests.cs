using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class StartTests
{
	[Fact]
	public void StartReachesStartMenuAndSavesAProfileThatDeserializes()
	{
		string data = TestFolders.NewDataFolder();
		GameScenes.StartToStartMenu(data);

		Assert.Equal("StartMenu", SceneManager.GetActiveScene().name);
		Assert.True(File.Exists(Path.Combine(data, PlayerProfile.persistentProfileFilename)));
		Assert.Equal(104, TestGame.ReadProfile(data).levelProfiles.Length);
		Assert.False(Screen.autorotateToPortrait || Screen.autorotateToPortraitUpsideDown); // landscape only
		Assert.DoesNotContain(EngineHost.Log, line => line.StartsWith("Error: "));
	}
}
