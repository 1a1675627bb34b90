using ProtoBuf;

// Written in front of every saved bridge: marks the data as a bridge and says which version wrote it.
[ProtoContract]
public class BridgeSaveDataHeader
{
	// Ordered: BridgeSerializer promotes bridges older than N5_Dlc1Release.
	public enum Version
	{
		N1_FirstRelease = 1,
		N5_Dlc1Release = 5,
	}

	const int validMark = 0x42524447; // "BRDG"

	[ProtoMember(1, IsRequired = true)]
	public Version SaveDataVersion = Version.N5_Dlc1Release;

	[ProtoMember(2)]
	int mark;

	public bool IsValid
	{
		get { return mark == validMark; }
	}

	public void SetValid()
	{
		mark = validMark;
	}
}
