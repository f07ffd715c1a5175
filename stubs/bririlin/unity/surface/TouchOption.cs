// Stands in for the framework's touch-area options given to GameView.AddTouch: values, drag, flag, margins and extra values.
namespace bririlin.unity.surface
{
	public class TouchOption
	{
		public int[] values;
		public bool drag;
		public int flag;
		public int marginLeft;
		public int marginRight;
		public int marginTop;
		public int marginBottom;
		public int[] extendValues;

		public static TouchOption Create(params int[] values)
		{
			TouchOption o = new TouchOption();
			o.values = values;
			return o;
		}

		public static TouchOption Drag(params int[] values)
		{
			TouchOption o = Create(values);
			o.drag = true;
			return o;
		}

		public TouchOption Flag(int flag)
		{
			this.flag = flag;
			return this;
		}

		public TouchOption Margin(int left, int right, int top, int bottom)
		{
			marginLeft = left;
			marginRight = right;
			marginTop = top;
			marginBottom = bottom;
			return this;
		}

		public TouchOption ExtendValues(params int[] values)
		{
			extendValues = values;
			return this;
		}
	}
}
