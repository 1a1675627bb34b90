/*
 * Finds the bridge joint under a screen position for long-press selection. The screen point is
 * projected onto the plane and BridgeController supplies the nearest joint position. That joint
 * counts only if it lies inside the long-press selection radius and is neither a building-UI
 * element nor grounded.
 */
using UnityEngine;

public class JointSelector : MonoBehaviour
{
    GameInputController gameInputController;

    void Awake()
    {
        gameInputController = (GameInputController)FindObjectOfType(typeof(GameInputController));
    }

    internal bool TryToSelectJoint(Vector2 screenPosition, out BridgeJoint joint)
    {
        joint = null;
        if (!GetJointInsideScreenSelectionRadius(screenPosition, out joint))
        {
            return false;
        }
        // Grounded joints and building-UI joints can be found here but are never reported as
        // selectable.
        if (joint.IsBuildingUIElement || joint.Grounded)
        {
            return false;
        }
        return true;
    }

    bool GetJointInsideScreenSelectionRadius(Vector2 screenPosition, out BridgeJoint joint)
    {
        joint = null;

        Vector2 jointPosition = Vector2.zero;
        Vector2 planePosition = Vector2.zero;

        // convert screen position to world coordinates.
        if (!gameInputController.GetPlanePosition(screenPosition, out planePosition))
        {
            return false;
        }

        // try to select joint
        if (!BridgeController.Instance.GetNearestJointPosition(planePosition, ref jointPosition))
        {
            return false;
        }

        // if joint is not inside long press selection radius -> no joint selected
        if (!gameInputController.IsJointInsideLongPressScreenSelectionRadius(jointPosition, planePosition))
        {
            return false;
        }

        joint = BridgeController.Instance.GetJointAt(jointPosition);

        return true;
    }
}
