// Stands in for the framework's touch component: a touched area's id, value and paint position, as handed to OnTouchEvent.
namespace bririlin.unity.surface
{
	public class TouchComponent
	{
		public int id;
		public int value;
		public int paintX;
		public int paintY;
		public int paintFrame;
	}
}
