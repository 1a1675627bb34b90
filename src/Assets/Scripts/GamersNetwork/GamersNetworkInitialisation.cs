using UnityEngine;
using TordeRel.GamersNetwork;

public class GamersNetworkInitialisation : SingletonMonoBehaviour<GamersNetworkInitialisation>
{
	/// <summary>
	/// This guards against subscribing twice or unsubscribing handlers that were never added.
	/// </summary>
	private bool eventsRegistered = false;
	
	// MonoBehaviour functions
	// =================================================================================
	protected void Start()
	{
		// Handlers are attached before Initialize, so events raised during initialisation reach
		// them.
		RegisterEvents();
		TordeRel.GamersNetwork.GamersNetwork.Initialize();
	}
	
	protected override void OnDestroy()
	{
        base.OnDestroy();
        
		UnregisterEvents();
	}

    // Public methods
    // =================================================================================
    public void RegisterEvents()
    {
        // Without a network instance nothing is subscribed and the flag stays false, so a later
        // call can still register.
        if (GamersNetwork.DoesInstanceExist() && !eventsRegistered )
        {
            eventsRegistered = true;
            GamersNetwork.Instance.OnPlayerAuthenticated += _OnPlayerLoggedIn;
            GamersNetwork.Instance.OnPlayerLoggedOut += _OnPlayerLoggedOut;
        }
    }

    public void UnregisterEvents()
    {
        if (GamersNetwork.DoesInstanceExist() && eventsRegistered)
        {
            eventsRegistered = false;
            GamersNetwork.Instance.OnPlayerAuthenticated -= _OnPlayerLoggedIn;
            GamersNetwork.Instance.OnPlayerLoggedOut -= _OnPlayerLoggedOut;
        }
    }
	
	// Private methods
    // =================================================================================
	private void _OnPlayerLoggedIn()
	{
        // Save login information to show or hide login button on next startup
        PlayerPrefs.SetInt("CallGamersNetworkInitialisationOnStartup", 1);
	}

	/// <summary>
	/// Key values are 1 after a login and 2 after a logout, a failed authentication or the button.
	/// The key is unset until one of these runs.
	/// </summary>
	private void _OnPlayerLoggedOut()
	{
        // Save login information to show or hide login button on next startup
        PlayerPrefs.SetInt("CallGamersNetworkInitialisationOnStartup", 2);
	}

	private void _OnAuthenticationFailed(string error)
	{
        Debug.Log("AUTH FAILED...");

        // Save login information to show or hide login button on next startup
        PlayerPrefs.SetInt("CallGamersNetworkInitialisationOnStartup", 2);
	}

	public void OnGamersNetworkButtonClicked()
    {
        // != 0 means show login button

        // We did show the login button at least once but the player might not want to
        // show the login button anymore
        PlayerPrefs.SetInt("CallGamersNetworkInitialisationOnStartup", 2);
	}
}
