using UnityEngine;

/// <summary>
/// The player's music and effects volumes (0 to 1, 1 by default), kept in PlayerPrefs and applied to the Audio
/// Toolkit's categories: "Music", and "Default" and "GUI" for the effects (those only while the effects are on,
/// see SFXVolume). saveVolumeSettings writes them to disk.
/// </summary>
public class AudioSettings : MonoBehaviour
{
	private const string musicVolumeKey = "MusicVolume";
	private const string fxVolumeKey = "FxVolume";

	private static AudioSettings registeredInstance;

	/// <summary>The settings object; made (and kept across scene loads) when the scene has none.</summary>
	public static AudioSettings instance
	{
		get
		{
			if (registeredInstance == null)
			{
				registeredInstance = FindObjectOfType<AudioSettings>();
			}
			if (registeredInstance == null)
			{
				GameObject settingsObject = new GameObject("AudioSettings");
				DontDestroyOnLoad(settingsObject);
				registeredInstance = settingsObject.AddComponent<AudioSettings>();
			}
			return registeredInstance;
		}
	}

	public float MusicVolume
	{
		get { return PlayerPrefs.GetFloat(musicVolumeKey, 1.0f); }
		set
		{
			PlayerPrefs.SetFloat(musicVolumeKey, value);
			ApplyMusicVolume();
		}
	}

	public float FxVolume
	{
		get { return PlayerPrefs.GetFloat(fxVolumeKey, 1.0f); }
		set
		{
			PlayerPrefs.SetFloat(fxVolumeKey, value);
			ApplyFxVolume();
		}
	}

	public void saveVolumeSettings()
	{
		PlayerPrefs.Save();
	}

	private void Awake()
	{
		registeredInstance = this;
		ApplyMusicVolume();
		ApplyFxVolume();
	}

	private void ApplyMusicVolume()
	{
		AudioController.SetCategoryVolume("Music", MusicVolume);
	}

	private void ApplyFxVolume()
	{
		if (SFXVolume.IsSFXEnabled())
		{
			AudioController.SetCategoryVolume("Default", FxVolume);
			AudioController.SetCategoryVolume("GUI", FxVolume);
		}
	}
}
