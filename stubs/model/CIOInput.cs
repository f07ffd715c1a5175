// Stands in for the input library's key codes, mapped onto the Canvas key bits. SOFT_1 is the back key and
// SOFT_2 the confirm key: the screens that handle SOFT_1 themselves are the ones SubForm.2 keeps out of
// its general back-out on Canvas.KEY_B, and screen 45 confirms with SOFT_2 while that back-out applies.
using bririlin.unity.ui;

namespace model
{
	public static class CIOInput
	{
		public const int KEY_LEFT = Canvas.KEY_LEFT;
		public const int KEY_UP = Canvas.KEY_UP;
		public const int KEY_RIGHT = Canvas.KEY_RIGHT;
		public const int KEY_DOWN = Canvas.KEY_DOWN;
		public const int KEY_SOFT_1 = Canvas.KEY_B;
		public const int KEY_SOFT_2 = Canvas.KEY_A;
	}
}
