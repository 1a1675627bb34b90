/// <summary>
/// Reads the numbers out of identifiers such as "Region3" (region scenes, region buttons) and
/// "Region3Level5" (level scenes).
/// </summary>
public static class Identifier
{
	private const string levelPrefix = "Level";

	/// <summary>
	/// The number the identifier ends with ("Region12" gives 12), or -1 when it does not end with digits.
	/// </summary>
	public static int ExtractNumberFromIdentifier(string identifier)
	{
		int start = identifier.Length;
		while (start > 0 && identifier[start - 1] >= '0' && identifier[start - 1] <= '9')
		{
			start--;
		}

		if (start == identifier.Length)
		{
			return -1;
		}
		return int.Parse(identifier.Substring(start), System.Globalization.CultureInfo.InvariantCulture);
	}

	/// <summary>
	/// Region and level of "Region&lt;r&gt;Level&lt;l&gt;" (level -1 for "Region&lt;r&gt;"); both -1 for names
	/// that are not a region's or a level's.
	/// </summary>
	public static void ExtractRegionAndLevel(string identifier, out int region, out int level)
	{
		region = -1;
		level = -1;
		if (!identifier.StartsWith(RegionLoader.regionPrefix, System.StringComparison.Ordinal))
		{
			return;
		}

		int levelStart = identifier.IndexOf(levelPrefix, RegionLoader.regionPrefix.Length, System.StringComparison.Ordinal);
		if (levelStart < 0)
		{
			region = ExtractNumberFromIdentifier(identifier);
			return;
		}

		region = ExtractNumberFromIdentifier(identifier.Substring(0, levelStart));
		level = ExtractNumberFromIdentifier(identifier.Substring(levelStart));
	}
}
