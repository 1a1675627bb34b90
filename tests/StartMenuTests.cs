using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class StartMenuTests
{
	[Fact]
	public void PlayGoesThroughTheMenuLoadingScreenToTheWorldMap()
	{
		GameScenes.StartToStartMenu(TestFolders.NewDataFolder());
		List<string> loaded = new List<string>();
		ScreenController.Instance.SceneLoadedEvent += (sender, arguments) => loaded.Add(SceneManager.GetActiveScene().name);

		EngineHost.Click(GameObject.Find("PlayButton"));
		EngineHost.RunFrames(3);

		Assert.Equal(new[] { "MenuLoadingScreen", "WorldMap" }, loaded);
	}
}
