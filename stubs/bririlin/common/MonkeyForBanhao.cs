// Stands in for the store-review SDK's flag that the record store was created.
namespace bririlin.common
{
	public static class MonkeyForBanhao
	{
		public static bool IsCreateRecordStoreOK;
	}
}
