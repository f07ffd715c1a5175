// Stands in for the analytics SDK: prints what it would send and does nothing else.
namespace bririlin.unity.ui
{
	public static class TalkingDataGA
	{
		public static void DoCallAD(string arg)
		{
			System.Console.WriteLine("[analytics] DoCallAD " + arg);
		}

		public static void DoSDKCallQuit()
		{
			System.Console.WriteLine("[analytics] DoSDKCallQuit");
		}
	}
}
