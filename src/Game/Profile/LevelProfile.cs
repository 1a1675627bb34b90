using ProtoBuf;

/// <summary>
/// The saved progress of one level: best score, heaviest vehicle passed (normally and in free build mode)
/// and the hints bought.
/// </summary>
[ProtoContract]
public class LevelProfile
{
	[ProtoMember(1)]
	public int maxScore;

	[ProtoMember(2)]
	public VehicleId vehiclePassedID;

	[ProtoMember(3)]
	public VehicleId vehiclePassedID_freeBuildMode;

	[ProtoMember(4)]
	public int unlockedTruckHintCount;

	[ProtoMember(5)]
	public int unlockedJuggernautHintCount;

	/// <summary>
	/// The heavier of the vehicles passed normally and in free build mode.
	/// </summary>
	public VehicleId vehiclePassedID_Max
	{
		get
		{
			return (vehiclePassedID > vehiclePassedID_freeBuildMode) ? vehiclePassedID : vehiclePassedID_freeBuildMode;
		}
	}

	public override string ToString()
	{
		return "maxScore=" + maxScore
			+ ", vehiclePassedID=" + vehiclePassedID
			+ ", vehiclePassedID_freeBuildMode=" + vehiclePassedID_freeBuildMode
			+ ", unlockedTruckHintCount=" + unlockedTruckHintCount
			+ ", unlockedJuggernautHintCount=" + unlockedJuggernautHintCount;
	}
}
