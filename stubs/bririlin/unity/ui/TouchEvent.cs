// Stands in for the framework's touch event handed to a form's OnTouchEvent.
using bririlin.unity.surface;

namespace bririlin.unity.ui
{
	public class TouchEvent
	{
		public const int TYPE_DOWN = 0;
		public const int TYPE_UP = 1;
		public const int TYPE_DRAG = 2;
		public const int TYPE_LEAVE = 3;
		public const int TYPE_GRID_DRAG = 4;
		public const int TYPE_CLICK = 5; // GameForm.13 switches on 5 for a click
		public const int TYPE_PINCH = 7;

		public int type;
		public int x;
		public int y;
		public int dx;
		public int dy;
		public TouchComponent component;

		public TouchEvent(int type, int x, int y, TouchComponent component)
		{
			this.type = type;
			this.x = x;
			this.y = y;
			this.component = component;
		}
	}
}
