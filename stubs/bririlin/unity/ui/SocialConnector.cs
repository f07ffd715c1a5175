// Stands in for the device's share sheet: prints what it would share and does nothing else.
namespace bririlin.unity.ui
{
	public static class SocialConnector
	{
		public static void Share(string text, string url)
		{
			System.Console.WriteLine("[share] " + text + " " + url);
		}
	}
}
