using System;

namespace TordeRel
{
	public static class StringExtensions
	{
		// Ordinal comparison: no culture rules, so it is fast and the same everywhere.
		public static bool StartsWithFast(this string s, string prefix)
		{
			return s.StartsWith(prefix, StringComparison.Ordinal);
		}
	}
}
