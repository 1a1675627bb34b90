using System;

// The half of BridgeLinkCounter (BridgeTools.cs) that starts every link type at zero.
public partial class BridgeLinkCounter
{
	public void SetZero()
	{
		foreach (BridgeLinkType linkType in Enum.GetValues(typeof(BridgeLinkType)))
		{
			this[linkType] = 0;
		}
	}
}
