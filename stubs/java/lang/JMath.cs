// Stands in for the framework's java.lang.Math.
namespace java.lang
{
	public static class JMath
	{
		// Java's abs: Integer.MIN_VALUE stays negative instead of throwing.
		public static int Abs(int a)
		{
			return (a < 0) ? -a : a;
		}

		public static float Abs(float a)
		{
			return System.Math.Abs(a);
		}
	}
}
