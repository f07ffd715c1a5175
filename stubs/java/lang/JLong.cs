// Stands in for the framework's java.lang.Long: parsing with Java's rules.
using System;
using System.Globalization;

namespace java.lang
{
	public static class JLong
	{
		// Like Long.parseLong: an optional sign and decimal digits only; anything else (or overflow) throws.
		public static long ParseLong(string s)
		{
			if (s == null)
			{
				throw new FormatException("null");
			}
			try
			{
				return long.Parse(s, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture);
			}
			catch (OverflowException)
			{
				throw new FormatException("For input string: \"" + s + "\"");
			}
		}
	}
}
