// Stands in for the framework's string extension as files see it through `using bririlin;` (MyFormBase.4): Java substring via java.lang.StringEx.
namespace bririlin
{
	public static class StringExtension
	{
		public static string SubstringJ(this string s, int begin, int end)
		{
			return java.lang.StringEx.SubstringJ(s, begin, end);
		}
	}
}
