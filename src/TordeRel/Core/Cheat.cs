using UnityEngine;

namespace TordeRel
{
	/// <summary> The cheat switches. All are off by default; the cheat GUIs show only while allowed and shown. </summary>
	public class Cheat : SingletonMonoBehaviour<Cheat>
	{
		public enum State
		{
			Off,
			Auto,
			On,
		}

		public bool allowGui;
		public bool showGui;
		public bool showCloudGui;

		public bool unlockAllRegions;
		public bool unlockTruckHints;
		public bool unlockJuggernautHints;

		public State winterworld = State.Auto;

		public bool isGuiVisible
		{
			get { return allowGui && showGui; }
		}

		// The cloud page of the cheat GUI (CloudStorage's cloud-event buttons).
		public bool isCloudGuiVisible
		{
			get { return isGuiVisible && showCloudGui; }
		}
	}
}
