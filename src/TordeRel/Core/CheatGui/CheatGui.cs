using UnityEngine;

namespace TordeRel.CheatGui
{
	/// <summary> The cheat GUI: while enabled the cheat GUIs are shown, and it offers the switch to the cloud page. </summary>
	public class CheatGui : MonoBehaviour
	{
		void OnEnable()
		{
			Cheat.Instance.showGui = true;
		}

		void OnDisable()
		{
			Cheat cheat = Cheat.Instance;
			if (cheat != null)
			{
				cheat.showGui = false;
			}
		}

		void OnGUI()
		{
			Cheat cheat = Cheat.Instance;
			if (cheat.isGuiVisible)
			{
				cheat.showCloudGui = GUI.Toggle(new Rect(10, 140, 200, 40), cheat.showCloudGui, "Cloud Cheats");
			}
		}
	}
}
