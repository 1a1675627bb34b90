/// <summary>
/// Shows a level's hint bridges; the level scene sets how many hints it holds for the truck and the
/// juggernaut.
/// </summary>
public class HintBridgeViewer : SingletonMonoBehaviour<HintBridgeViewer>
{
	public int truckHintCount;
	public int juggernautHintCount;
}
