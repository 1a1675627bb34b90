// Stand-in for Steamworks.NET's SteamManager script (the maker's copy with a public Instance and the licence check
// IsGameListedInSteamLib). No Steam client runs here, so the Steam API is never initialised and the game is
// never found in a Steam library.
using UnityEngine;

public class SteamManager : MonoBehaviour
{
	static SteamManager instance;

	public static SteamManager Instance
	{
		get { return instance; }
	}

	// SteamAPI.Init() needs a running Steam client; there is none.
	public static bool Initialized
	{
		get { return false; }
	}

	void Awake()
	{
		if (instance == null)
		{
			instance = this;
		}
	}

	void OnDestroy()
	{
		if (instance == this)
		{
			instance = null;
		}
	}

	// Licence check: without a Steam client no library lists the game, so it never passes.
	public bool IsGameListedInSteamLib()
	{
		return false;
	}
}
