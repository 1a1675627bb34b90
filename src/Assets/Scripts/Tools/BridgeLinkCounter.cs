using System;
using System.Collections.Generic;

public class BridgeLinkCounter : Dictionary<BridgeLinkType, int>
{
	public BridgeLinkCounter()
	{
		SetZero();
	}

	public void SetZero()
	{
		foreach (BridgeLinkType linkType in Enum.GetValues(typeof(BridgeLinkType)))
		{
			this[linkType] = 0;
		}
	}
}
