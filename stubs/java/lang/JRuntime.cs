// Stands in for the framework's java.lang.Runtime (memory figures for the debug display).
using System;

namespace java.lang
{
	public class JRuntime
	{
		private static readonly JRuntime runtime_ = new JRuntime();

		public static JRuntime GetRuntime()
		{
			return runtime_;
		}

		public long TotalMemory()
		{
			return Math.Max(GC.GetGCMemoryInfo().TotalCommittedBytes, GC.GetTotalMemory(false));
		}

		public long FreeMemory()
		{
			return Math.Max(0, TotalMemory() - GC.GetTotalMemory(false));
		}
	}
}
