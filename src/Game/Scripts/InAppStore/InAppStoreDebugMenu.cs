/*
 * Debug menu for the in-app store. The store is initialised on Start and shut down on quit. While
 * the cheat GUI is visible, OnGUI draws buttons that buy two fixed product IDs, plus one label per
 * product showing whether it has been purchased.
 */
using UnityEngine;
using TordeRel.InAppStore;

public class InAppStoreDebugMenu : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
    {
	    InAppStore.Initialize();
	}
	
	void OnApplicationQuit()
	{
        InAppStore.DeInitialize();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnGUI()
	{
		if (TordeRel.Cheat.Instance.isGuiVisible)
		{
            if (GUI.Button(new Rect(30, 30, 150, 100), "Buy LevelPack"))
			{
				InAppStore.Purchase("LevelPack");
			}			
			if (GUI.Button(new Rect(200, 30, 150, 100), "Buy TestProduct"))
			{
				InAppStore.Purchase("TestProduct");
			}			
			
			InAppStoreProduct[] products = InAppStore.GetProducts();
			for (int i = 0; i < products.Length; ++i)
			{
				string productString = string.Empty;
				if (products[i].purchased)
					productString = products[i].productID + ": PURCHASED";
				else
					productString = products[i].productID + ": NOT PURCHASED";
			
				// The labels stack 30 pixels apart starting at y 150, below the buttons, which end
				// at y 130.
				GUI.Label(new Rect(30, 150 + i * 30, 150, 30), productString);
			}
		}
	}
}
