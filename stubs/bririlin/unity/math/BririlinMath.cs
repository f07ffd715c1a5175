// Stands in for the framework's geometry helpers.
namespace bririlin.unity.math
{
	public static class BririlinMath
	{
		// Whether point (px,py) lies in the rectangle at (x,y) of size w x h (right and bottom edges excluded).
		public static bool CheckHitPointRect(int px, int py, int x, int y, int w, int h)
		{
			return px >= x && px < x + w && py >= y && py < y + h;
		}
	}
}
