using System.Collections.Generic;
using ProtoBuf;

// A saved bridge: its links (the joints are where the links end).
[ProtoContract]
public class BridgeSaveData
{
	[ProtoMember(1)]
	public List<BridgeLinkSaveData> Links = new List<BridgeLinkSaveData>();
}
