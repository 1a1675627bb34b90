using UnityEngine;

// The start menu's sign-in button of the gamers network
public class GamersNetworkButton : MonoBehaviour
{
	public void OnButtonClicked()
	{
		TordeRel.GamersNetwork.GamersNetwork.Initialize();
	}
}
