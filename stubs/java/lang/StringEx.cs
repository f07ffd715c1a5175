// Stands in for the framework's java.lang string helpers: Java's length() and substring(begin[, end]).
namespace java.lang
{
	public static class StringEx
	{
		public static int Length(string s)
		{
			return s.Length;
		}

		// Java substring: from begin to the end of the string.
		public static string SubstringJ(this string s, int begin)
		{
			return s.Substring(begin);
		}

		// Java substring: end is exclusive; throws when begin < 0, end > length or begin > end.
		public static string SubstringJ(this string s, int begin, int end)
		{
			return s.Substring(begin, end - begin);
		}
	}
}
