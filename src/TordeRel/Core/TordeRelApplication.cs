using System;
using UnityEngine;

/// <summary> The application object of the entry scene: version and build settings, and the quit and pause events
/// raised from Unity's OnApplicationQuit / OnApplicationPause between the project's Pre and Post hooks.
/// </summary>
public abstract class TordeRelApplication : SingletonMonoBehaviour<TordeRelApplication>
{
	public bool isDemoVersion;
	public string applicationVersion;
	public bool isDebugLoggingStatus;

	// False when the app is found to be modified.
	public bool isGenuineApp = true;

	public event Action ApplicationQuitEvent;
	public event Action<bool> ApplicationPauseEvent;

	protected abstract void PreOnApplicationQuit();
	protected abstract void PostOnApplicationQuit();
	protected abstract void PreOnApplicationPause();
	protected abstract void PostOnApplicationPause();

	void OnApplicationQuit()
	{
		PreOnApplicationQuit();
		if (ApplicationQuitEvent != null)
		{
			ApplicationQuitEvent();
		}
		PostOnApplicationQuit();
	}

	void OnApplicationPause(bool isPaused)
	{
		PreOnApplicationPause();
		if (ApplicationPauseEvent != null)
		{
			ApplicationPauseEvent(isPaused);
		}
		PostOnApplicationPause();
	}
}
