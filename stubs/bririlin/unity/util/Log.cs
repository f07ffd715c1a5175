// Stands in for the framework's logger: writes to standard error so the host's standard output stays the game's.
using System;

namespace bririlin.unity.util
{
	public static class Log
	{
		public static void Info(object msg)
		{
			Console.Error.WriteLine("[log] " + msg);
		}

		public static void Info(string msg, object arg)
		{
			Console.Error.WriteLine("[log] " + msg + ((arg != null) ? " " + arg : string.Empty));
		}
	}
}
