using System;
using System.Globalization;

namespace TordeRel
{
	public static class DateTimeHelper
	{
		// "yyyy-MM-ddTHH:mm:ss.fffZ" in UTC: sorts as the times do.
		public static string ToSortableUtcStringFast(DateTime dateTime)
		{
			DateTime utc = dateTime.Kind == DateTimeKind.Local ? dateTime.ToUniversalTime() : dateTime;
			return utc.ToString("yyyy-MM-dd'T'HH:mm:ss.fff'Z'", CultureInfo.InvariantCulture);
		}
	}
}
