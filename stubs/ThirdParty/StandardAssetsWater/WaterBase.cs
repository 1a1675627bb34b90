// Stand-in for Unity Standard Assets Water4's WaterBase: the water's quality settings.
using UnityEngine;

public class WaterBase : MonoBehaviour
{
	public WaterQuality waterQuality = WaterQuality.High;
	public bool edgeBlend = true;
}
