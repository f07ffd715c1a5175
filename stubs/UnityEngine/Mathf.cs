// Stands in for the engine's math helpers.
namespace UnityEngine
{
	public static class Mathf
	{
		public static int Max(int a, int b)
		{
			return (a > b) ? a : b;
		}
	}
}
