// Stands in for the framework's curve helpers: a quadratic Bezier in 1/4096 steps and an eased value over time.
namespace bririlin.unity.graph
{
	public static class Graph
	{
		private const int ONE = 4096;

		// Point at t/4096 on the quadratic Bezier from (sx,sy) via control (px,py) to (gx,gy); written to result[0], result[1].
		public static void Bezier(int sx, int sy, int px, int py, int gx, int gy, int t, int[] result)
		{
			long u = ONE - t;
			result[0] = (int)((u * u * sx + 2L * u * t * px + (long)t * t * gx) / ((long)ONE * ONE));
			result[1] = (int)((u * u * sy + 2L * u * t * py + (long)t * t * gy) / ((long)ONE * ONE));
		}

		// Value from start to end as time runs 0..duration (held at the ends); power -100 eases in (slow start), 100 eases out, 0 is linear.
		public static int Easing(int start, int end, int duration, int time, int power)
		{
			float r = (duration <= 0 || time >= duration) ? 1f : (time <= 0 ? 0f : (float)time / duration);
			float p = power / 100f;
			float f = (p < 0) ? r + (-p) * (r * r - r) : r + p * ((1 - (1 - r) * (1 - r)) - r);
			return start + (int)((end - start) * f);
		}
	}
}
