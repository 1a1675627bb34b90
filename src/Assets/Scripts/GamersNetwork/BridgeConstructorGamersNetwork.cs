using UnityEngine;

public class BridgeConstructorGamersNetwork : TordeRel.GamersNetwork.GamersNetwork
{
    public enum AndroidGamersNetworkImplementation
    {
        GooglePlayGameServices,
        AmazonGameCircle
    }

    public AndroidGamersNetworkImplementation androidImplementation;

    protected override TordeRel.GamersNetwork.GamersNetworkError _AddImplementations()
    {
        // Disable debug implementation execpt in the editor
        TordeRel.GamersNetwork.IGamersNetworkImplementation implementation = null;
        // The debug implementation is tried only in the editor or when the flag is set. Everywhere
        // else only Steam is tried.
        if (useDebugImplementation || Application.isEditor)
        {
            implementation = GetComponent<TordeRel.GamersNetwork.GamersNetworkImplementation_Debug>();
            // Unity bug: GetComponent seems to always return an instance, even if there is none...
            //            therefore: AddImplementation will fail if no implementation was found
        }
        // Add steam
        if (implementation == null)
        {
            // Steam is the fallback whenever no debug implementation was picked.
            implementation = GetComponent<GamersNetworkImplementation_Steam>();
        }
        if (implementation != null)
        {
            base.AddImplementation(implementation);
            return TordeRel.GamersNetwork.GamersNetworkError.AllRight;
        }
        Debug.LogError("Implementation not found on game object!");
        // Nothing is registered, and the caller receives the error code.
        return TordeRel.GamersNetwork.GamersNetworkError.ImplementationNotFoundOnGameObject;
    }
}
