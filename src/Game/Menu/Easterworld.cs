using System;

namespace TordeRel
{
	/// <summary>
	/// The Easter season world. Like the Winterworld it is there only outside the demo and, by the season cheat
	/// (Cheat.winterworld, the one season switch), always, never, or inside its recurring time frame: by default
	/// from 20 March for 38 days, which holds every possible Easter from Good Friday (20 March at the earliest)
	/// to Easter Monday (26 April at the latest).
	/// </summary>
	public class Easterworld : global::SingletonMonoBehaviour<Easterworld>
	{
		public TimeFrame timeFrame = new TimeFrame { startMonth = 3, startDay = 20, days = 38 };

		public bool IsWorldAvailable()
		{
			// demo version not allowed
			if (global::BridgeConstructorApplication.Instance.isDemoVersion) return false;

			switch (global::SingletonMonoBehaviour<Cheat>.Instance.winterworld)
			{
				case Cheat.State.Off:
					return false;
				case Cheat.State.Auto:
					return Winterworld.IsNowInsideRecurringTimeFrame(timeFrame);
				case Cheat.State.On:
					return true;
			}

			throw new InvalidOperationException();
		}
	}
}
