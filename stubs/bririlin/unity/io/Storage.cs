// Stands in for the framework's packaged-file storage: reads res/<name> beside the program (no art ships, so missing files read as empty).
using System;
using System.IO;

namespace bririlin.unity.io
{
	public static class Storage
	{
		public static byte[] Read(int kind, bool flag, string name)
		{
			string path = Path.Combine(AppContext.BaseDirectory, "res", name);
			return File.Exists(path) ? File.ReadAllBytes(path) : new byte[0];
		}
	}
}
