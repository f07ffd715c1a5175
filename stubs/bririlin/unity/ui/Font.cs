// Stands in for the framework's font: a size, and string widths (full-width characters are as wide as the size, half-width ones half).
namespace bririlin.unity.ui
{
	public class Font
	{
		public const int DEFAULT_SIZE = 12;

		private int size_;

		public Font(int size)
		{
			SetSize(size);
		}

		public int GetSize()
		{
			return size_;
		}

		public void SetSize(int size)
		{
			size_ = (size <= 0) ? DEFAULT_SIZE : size;
		}

		public void SetSize(int size, bool flag)
		{
			SetSize(size);
		}

		public int StringWidth(string str)
		{
			int half = 0;
			foreach (char c in str)
			{
				half += IsHalf(c) ? 1 : 2;
			}
			return half * size_ / 2;
		}

		public int StringWidth2(string str)
		{
			return StringWidth(str);
		}

		internal int CharWidth(char c)
		{
			return IsHalf(c) ? size_ / 2 : size_;
		}

		private static bool IsHalf(char c)
		{
			return c < 0x100 || (c >= 0xFF61 && c <= 0xFF9F);
		}
	}
}
