// Stands in for the framework's java.lang.System.
using System;

namespace java.lang
{
	public static class JSystem
	{
		public static long CurrentTimeMillis()
		{
			return DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
		}

		/// <summary>
		/// Bad ranges throw .NET's ArgumentException family, not Java's IndexOutOfBoundsException;
		/// Array.Copy also widens primitive types where Java throws ArrayStoreException.
		/// </summary>
		public static void Arraycopy(Array src, int srcPos, Array dest, int destPos, int length)
		{
			Array.Copy(src, srcPos, dest, destPos, length);
		}

		public static void Gc()
		{
			GC.Collect();
		}
	}
}
