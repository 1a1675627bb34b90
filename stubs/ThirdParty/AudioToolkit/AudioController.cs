// Stand-in for the ClockStone Audio Toolkit's AudioController: sounds and music played by audio ID, with volume
// categories. Nothing is heard here; plays are recorded until stopped.
using System.Collections.Generic;
using UnityEngine;

public class AudioController : SingletonMonoBehaviour<AudioController>
{
	class AudioState
	{
		public readonly HashSet<string> playingSounds = new HashSet<string>();
		public readonly Dictionary<string, float> categoryVolumes = new Dictionary<string, float>
		{
			{ "Default", 1.0f },
			{ "GUI", 1.0f },
			{ "Music", 1.0f },
		};
		public string currentMusic;
		public bool musicEnabled = true;
	}

	static readonly AudioState stateWithoutInstance = new AudioState();

	readonly AudioState state = new AudioState();

	static AudioState Current
	{
		get { return DoesInstanceExist() ? Instance.state : stateWithoutInstance; }
	}

	public static void Play(string audioID)
	{
		Current.playingSounds.Add(audioID);
	}

	public static void PlayMusic(string audioID)
	{
		AudioState current = Current;
		if (current.musicEnabled)
		{
			current.currentMusic = audioID;
		}
	}

	public static void Stop(string audioID)
	{
		AudioState current = Current;
		current.playingSounds.Remove(audioID);
		if (current.currentMusic == audioID)
		{
			current.currentMusic = null;
		}
	}

	public static bool IsPlaying(string audioID)
	{
		AudioState current = Current;
		return current.playingSounds.Contains(audioID) || (current.musicEnabled && current.currentMusic == audioID);
	}

	public static float GetCategoryVolume(string name)
	{
		float volume;
		if (Current.categoryVolumes.TryGetValue(name, out volume))
		{
			return volume;
		}
		Debug.LogWarning("No audio category with name " + name);
		return 0.0f;
	}

	public static void SetCategoryVolume(string name, float volume)
	{
		AudioState current = Current;
		if (!current.categoryVolumes.ContainsKey(name))
		{
			Debug.LogWarning("No audio category with name " + name);
			return;
		}
		current.categoryVolumes[name] = volume;
	}

	// Disabling pauses the current music; enabling again resumes it.
	public static void EnableMusic(bool musicEnabled)
	{
		Current.musicEnabled = musicEnabled;
	}

	public static bool IsMusicEnabled()
	{
		return Current.musicEnabled;
	}
}
