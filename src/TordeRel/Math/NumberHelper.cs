namespace TordeRel.Math
{
	public static class NumberHelper
	{
		/// <summary>Whether value lies between min and max, both included.</summary>
		public static bool IsInsideRange(int value, int min, int max)
		{
			return min <= value && value <= max;
		}
	}
}
