// Stands in for the framework's HTTP client status, as the in-process game server (stubs/GameServer.cs) left it.
namespace bririlin.unity.io
{
	public static class Http
	{
		// The last transport error code (-1 = the network could not be reached).
		public static int GetErrorCode()
		{
			return GameServer.GetErrorCode();
		}
	}
}
