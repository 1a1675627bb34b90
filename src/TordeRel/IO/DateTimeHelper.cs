using System;

namespace TordeRel
{
	public static class DateTimeHelper
	{
		// "yyyy-MM-ddTHH:mm:ss.fffZ" in UTC, written digit by digit instead of parsing a format string.
		public static string ToSortableUtcStringFast(DateTime dateTime)
		{
			DateTime utc = dateTime.Kind == DateTimeKind.Local ? dateTime.ToUniversalTime() : dateTime;
			char[] chars = new char[24];
			WriteDigits(chars, 0, utc.Year, 4);
			chars[4] = '-';
			WriteDigits(chars, 5, utc.Month, 2);
			chars[7] = '-';
			WriteDigits(chars, 8, utc.Day, 2);
			chars[10] = 'T';
			WriteDigits(chars, 11, utc.Hour, 2);
			chars[13] = ':';
			WriteDigits(chars, 14, utc.Minute, 2);
			chars[16] = ':';
			WriteDigits(chars, 17, utc.Second, 2);
			chars[19] = '.';
			WriteDigits(chars, 20, utc.Millisecond, 3);
			chars[23] = 'Z';
			return new string(chars);
		}

		static void WriteDigits(char[] chars, int start, int value, int digits)
		{
			for (int i = digits - 1; i >= 0; i--)
			{
				chars[start + i] = (char)('0' + value % 10);
				value /= 10;
			}
		}
	}
}
