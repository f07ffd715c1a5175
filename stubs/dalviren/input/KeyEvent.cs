// Stands in for the input library's key codes, mapped onto the Canvas key bits (start backs out like soft key 2, as the callers use it).
using bririlin.unity.ui;

namespace dalviren.input
{
	public static class KeyEvent
	{
		public const int KEY_LEFT = Canvas.KEY_LEFT;
		public const int KEY_UP = Canvas.KEY_UP;
		public const int KEY_RIGHT = Canvas.KEY_RIGHT;
		public const int KEY_DOWN = Canvas.KEY_DOWN;
		public const int KEY_ENTER = Canvas.Key.Accept;
		public const int KEY_FIRE = Canvas.Key.Accept;
		public const int KEY_START = Canvas.Key.Cancel;
	}
}
