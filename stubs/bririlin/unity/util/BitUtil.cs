// Stands in for the framework's bit-flag helper.
namespace bririlin.unity.util
{
	public static class BitUtil
	{
		// value with bit number `bit` set.
		public static int On(int value, int bit)
		{
			return value | (1 << bit);
		}
	}
}
