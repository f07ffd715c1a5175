// Stands in for the framework's touch effect returned by GameView.AddEffect.
namespace bririlin.unity.surface
{
	public class TouchEffect
	{
		public int[] arg_;
		public float vx_;
	}
}
