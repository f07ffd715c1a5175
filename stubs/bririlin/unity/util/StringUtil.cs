// Stands in for the framework's string helper: splitting, padding and reading text lines from a jar entry.
using System.Collections.Generic;
using System.IO;
using System.Text;
using bririlin.unity.io;
using java.io;

namespace bririlin.unity.util
{
	public static class StringUtil
	{
		// Every piece between separators, empty ones included ("a,,b" gives 3); pieces are not trimmed.
		public static string[] Split(string s, string sep)
		{
			return s.Split(new string[] { sep }, System.StringSplitOptions.None);
		}

		// s padded with c to at least len chars: on the left (right-aligned), or on the right when left is true.
		public static string FormatString(string s, int len, char c)
		{
			return FormatString(s, len, c, false);
		}

		public static string FormatString(string s, int len, char c, bool left)
		{
			return left ? s.PadRight(len, c) : s.PadLeft(len, c);
		}

		// The lines of the jar entry name (UTF-8); with skipBlank, empty lines are left out.
		public static string[] LoadStringArray(JarInflater jar, string name, bool skipBlank)
		{
			List<string> lines = new List<string>();
			InputStream s = jar.GetInputStream(name);
			byte[] data = StreamUtil.Read(s);
			s.Close();
			using (StreamReader r = new StreamReader(new MemoryStream(data), Encoding.UTF8))
			{
				string line;
				while ((line = r.ReadLine()) != null)
				{
					if (skipBlank && line.Trim().Length == 0)
					{
						continue;
					}
					lines.Add(line);
				}
			}
			return lines.ToArray();
		}
	}
}
