using UnityEngine;

/// <summary>The game's music, switched on or off by the player (PlayerPrefs "MusicEnabled", on by default).</summary>
public static class Music
{
	private const string musicEnabledKey = "MusicEnabled";
	private const string musicAudioID = "Music";

	public static bool IsMusicEnabled()
	{
		return PlayerPrefs.GetInt(musicEnabledKey, 1) > 0;
	}

	/// <summary>Starts the music through the Audio Toolkit when the player has it on and it is not playing yet.</summary>
	public static void PlayMusicIfEnabled()
	{
		if (IsMusicEnabled() && !AudioController.IsPlaying(musicAudioID))
		{
			AudioController.PlayMusic(musicAudioID);
		}
	}
}
