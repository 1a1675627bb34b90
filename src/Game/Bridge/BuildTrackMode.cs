// How AddLink decides whether a new link carries track, and how a saved link says it.
public enum BuildTrackMode
{
	// A plain link without track (also what bridges older than N5_Dlc1Release stored).
	Normal,
	// A road link: no track.
	Road,
	// Track wherever the link may carry it (BridgeController.IsTrackLink).
	Tracks,
	// A track link put back by a joint movement: stays track where it still may carry it.
	JointMovement,
	// No track, whatever the link could carry.
	IgnoreTrack,
}
