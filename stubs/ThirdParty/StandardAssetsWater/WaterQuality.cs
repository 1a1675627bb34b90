// Stand-in for Unity Standard Assets Water4's WaterQuality enum.
public enum WaterQuality
{
	High = 2,
	Medium = 1,
	Low = 0,
}
