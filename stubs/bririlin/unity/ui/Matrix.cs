// Stands in for the framework's drawing matrix (scale about a centre point).
namespace bririlin.unity.ui
{
	public class Matrix
	{
		private static readonly Matrix temporary_ = new Matrix();

		private float sx_ = 1f;
		private float sy_ = 1f;
		private float cx_;
		private float cy_;

		public static Matrix Scale(float sx, float sy)
		{
			return Scale(sx, sy, 0f, 0f);
		}

		public static Matrix Scale(float sx, float sy, float cx, float cy)
		{
			return new Matrix().Set(sx, sy, cx, cy);
		}

		public static Matrix ScaleTemporary(float sx, float sy, float cx, float cy)
		{
			return temporary_.Set(sx, sy, cx, cy);
		}

		private Matrix Set(float sx, float sy, float cx, float cy)
		{
			sx_ = sx;
			sy_ = sy;
			cx_ = cx;
			cy_ = cy;
			return this;
		}
	}
}
