// Stands in for the framework's language support: the device language and the code's own (Japanese) text with <n> filled in.
using System.Text;

namespace bririlin.unity.util
{
	public static class Language
	{
		public static string GetLanguageCode()
		{
			return "ja";
		}

		// text with each <0>, <1> ... replaced by the matching piece of args split on '\t'.
		public static string LT(string text, string args)
		{
			if (args == null)
			{
				return text;
			}
			string[] a = args.Split('\t');
			StringBuilder sb = new StringBuilder(text.Length);
			int i = 0;
			while (i < text.Length)
			{
				int close = (text[i] == '<') ? text.IndexOf('>', i + 1) : -1;
				int n;
				if (close > i + 1 && int.TryParse(text.Substring(i + 1, close - i - 1), System.Globalization.NumberStyles.None, null, out n) && n < a.Length)
				{
					sb.Append(a[n]);
					i = close + 1;
				}
				else
				{
					sb.Append(text[i]);
					i++;
				}
			}
			return sb.ToString();
		}
	}
}
