// Stands in for the framework's build configuration; the debug switches come from GAME_DEBUG, GAME_DEBUG_CMD and GAME_PRINT ("1" = on).
using System;

namespace bririlin.common.cfg
{
	public static class Config
	{
		public const bool TRIAL_VERSION = true;
		public const bool REGIST_ENABLE = true;
		public const string URL_VERSIONUP = "http://www.game-site.example/versionup";

		public static bool DEBUG = Env("GAME_DEBUG");
		public static bool DEBUG_CMD = Env("GAME_DEBUG_CMD");
		public static bool PRINT = Env("GAME_PRINT");

		private static bool Env(string name)
		{
			return Environment.GetEnvironmentVariable(name) == "1";
		}
	}
}
