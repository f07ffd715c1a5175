// Stands in for the framework's java.lang.Integer: parsing and formatting with Java's rules.
using System;
using System.Globalization;

namespace java.lang
{
	public static class JInteger
	{
		// Like Integer.parseInt: an optional sign and decimal digits only; anything else (or overflow) throws.
		public static int ParseInt(string s)
		{
			if (s == null)
			{
				throw new FormatException("null");
			}
			try
			{
				return int.Parse(s, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture);
			}
			catch (OverflowException)
			{
				throw new FormatException("For input string: \"" + s + "\"");
			}
		}

		public static string ToString(int i)
		{
			return i.ToString(CultureInfo.InvariantCulture);
		}
	}
}
