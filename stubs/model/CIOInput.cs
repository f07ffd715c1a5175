// Stands in for the input library's key codes, mapped onto the Canvas key bits.
using bririlin.unity.ui;

namespace model
{
	public static class CIOInput
	{
		public const int KEY_LEFT = Canvas.KEY_LEFT;
		public const int KEY_UP = Canvas.KEY_UP;
		public const int KEY_RIGHT = Canvas.KEY_RIGHT;
		public const int KEY_DOWN = Canvas.KEY_DOWN;
		public const int KEY_SOFT_1 = 1 << 21;
		public const int KEY_SOFT_2 = 1 << 22;
	}
}
