// Stands in for the running application on the device: package name, screen size, platform property.
namespace bririlin.unity.ui
{
	public class IApplication
	{
		private static readonly IApplication current_ = new IApplication();

		public static IApplication GetCurrentApp()
		{
			return current_;
		}

		public static string GetProperty(string key)
		{
			return (key == "Platform") ? System.Environment.OSVersion.VersionString : null;
		}

		public string GetPackageName()
		{
			return "com.example.agencyt";
		}

		public bool IsSide()
		{
			return false;
		}

		public int GetWidth()
		{
			return 240;
		}

		public int GetHeight()
		{
			return 240;
		}
	}
}
