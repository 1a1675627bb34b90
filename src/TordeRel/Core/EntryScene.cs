using UnityEngine;

/// <summary> Marks the entry scene; its object is kept across scene loads (Persistent), so the game knows it was
/// started from the entry scene.
/// </summary>
public class EntryScene : MonoBehaviour
{
	public static bool IsRunningFromEntryScene()
	{
		return FindObjectOfType<EntryScene>() != null;
	}
}
