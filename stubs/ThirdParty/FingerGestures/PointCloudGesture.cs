// Stand-in for FingerGestures 3.x's PointCloudGesture (a recognised point-cloud gesture); only named, as the
// parameter of the OnCustomGesture message.
public class PointCloudGesture
{
}
