/*
 * Creates the gamers network object at startup. Awake instantiates the free or the full prefab
 * depending on whether the application is the demo version, parents it under this object, and
 * copies this component's disable flag and Android implementation choice onto the
 * BridgeConstructorGamersNetwork it carries. BridgeConstructorApplication must already have an
 * instance when this Awake runs.
 */
using UnityEngine;
using TordeRel.GamersNetwork;

public class GamersNetworkInstantiator : SingletonMonoBehaviour<GamersNetworkInstantiator>
{
    private BridgeConstructorApplication myApplication;
    public GameObject gamersNetworkPrefab_FULL;
    public GameObject gamersNetworkPrefab_FREE;
	
    public bool disableGamersNetwork = false;
    public BridgeConstructorGamersNetwork.AndroidGamersNetworkImplementation androidImplementation;

    protected override void Awake()
    {
        base.Awake();
        
        myApplication = BridgeConstructorApplication.Instance;
        GameObject go;
        if (myApplication.isDemoVersion)
        {
            go = Instantiate(gamersNetworkPrefab_FREE) as GameObject;
        }
        else
        {
            go = Instantiate(gamersNetworkPrefab_FULL) as GameObject;
        }

        go.transform.parent = transform;

        BridgeConstructorGamersNetwork bridgeConstructorGamersNetwork = go.GetComponent<BridgeConstructorGamersNetwork>();
        bridgeConstructorGamersNetwork.disabled = disableGamersNetwork;
        bridgeConstructorGamersNetwork.androidImplementation = androidImplementation;
    }
}
