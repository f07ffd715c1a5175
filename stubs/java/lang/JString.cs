// Stands in for the framework's java.lang.String helpers: new String(byte[]) and String.valueOf.
using System.Globalization;
using System.Text;

namespace java.lang
{
	public static class JString
	{
		// new String(bytes), decoded as UTF-8.
		public static string New(byte[] bytes)
		{
			return Encoding.UTF8.GetString(bytes);
		}

		public static string ValueOf(int i)
		{
			return i.ToString(CultureInfo.InvariantCulture);
		}

		public static string ValueOf(long l)
		{
			return l.ToString(CultureInfo.InvariantCulture);
		}

		public static string ValueOf(char c)
		{
			return c.ToString();
		}
	}
}
