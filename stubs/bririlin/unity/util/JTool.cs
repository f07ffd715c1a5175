// Stands in for the framework's array helper: MakeArray<T>(sizes) builds a jagged array of the given sizes.
using System;

namespace bririlin.unity.util
{
	public static class JTool
	{
		// e.g. MakeArray<int[][]>(4, 4) gives 4 rows of int[4], like Java's new int[4][4].
		public static T MakeArray<T>(params int[] sizes) where T : class
		{
			return (T)(object)Make(typeof(T), sizes, 0);
		}

		private static Array Make(Type arrayType, int[] sizes, int depth)
		{
			Type element = arrayType.GetElementType();
			Array a = Array.CreateInstance(element, sizes[depth]);
			if (depth + 1 < sizes.Length)
			{
				for (int i = 0; i < a.Length; i++)
				{
					a.SetValue(Make(element, sizes, depth + 1), i);
				}
			}
			return a;
		}
	}
}
