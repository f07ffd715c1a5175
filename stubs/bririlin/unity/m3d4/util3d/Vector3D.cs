// Stands in for the framework's 3D integer vector.
namespace bririlin.unity.m3d4.util3d
{
	public class Vector3D
	{
		public int x, y, z;

		public void Set(int x, int y, int z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}
	}
}
