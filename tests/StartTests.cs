using System.IO;
using ProtoBuf;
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
		string profilePath = Path.Combine(data, PlayerProfile.persistentProfileFilename);
		Assert.True(File.Exists(profilePath));
		using (FileStream stream = File.OpenRead(profilePath))
		{
			PersistentProfile profile = (PersistentProfile)new BridgeConstructorSerializer().DeserializeWithLengthPrefix(
				stream, null, typeof(PersistentProfile), PrefixStyle.Fixed32, 0);
			Assert.Equal(104, profile.levelProfiles.Length);
		}
		Assert.DoesNotContain(EngineHost.Log, line => line.StartsWith("Error: "));
	}
}
