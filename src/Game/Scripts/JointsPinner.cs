/*
 * Debug toggle drawn only while the cheat GUI is visible and no simulation is running; it sets the
 * static BridgeJoint.pinAllJoints flag.
 */
using UnityEngine;

public class JointsPinner : MonoBehaviour
{
    public JointsPinner()
    {
    }

    bool isVisible
    {
        get
        {
            return ( ! BridgeController.Instance.isSimulationRunning );
        }
    }

    void OnGUI()
    {
        // Only in debug mode
        if ( ! TordeRel.Cheat.Instance.isGuiVisible )
            return;
        
        if (! isVisible)
            return;

        float factor = StuntsScreen.GetXFactor();

        // Starts at three quarters of the screen width; the width scales with the screen's x
        // factor, while the height stays at 40 pixels.
        Rect pinJointsRect = new Rect (Screen.width * 0.75f, 0f, 200f*factor, 40);
        BridgeJoint.pinAllJoints = GUI.Toggle(pinJointsRect, BridgeJoint.pinAllJoints, "Pin Joints");
    }
}
