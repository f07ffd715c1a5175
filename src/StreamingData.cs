/*
 入力文字列の禁止語チェック
*/

namespace data
{
	/// <summary>
	/// Keeps one lazily created shared instance that reports whether text contains any fixed banned
	/// word, ignoring case and half- and full-width spaces.
	/// </summary>
	public class StreamingData
	{
		private static StreamingData instance_ = null;

		private static readonly string[] BAN_WORDS = { "fuck", "shit", "bitch", "死ね", "殺す", "氏ね", "傻逼", "他妈的", "操你" };

		public static StreamingData GetInstance()
		{
			if (instance_ == null)
			{
				instance_ = new StreamingData();
			}
			return instance_;
		}

		/// <summary>
		/// 禁止語を含むか(英字の大小と空白は無視)
		/// </summary>
		public bool CheckIfHaveBanWord(string text)
		{
			// Stripping spaces lets spaced-out letters match; null text throws here.
			string str = text.ToLowerInvariant().Replace(" ", "").Replace("　", "");
			for (int i = 0; i < BAN_WORDS.Length; i++)
			{
				if (str.Contains(BAN_WORDS[i]))
				{
					return true;
				}
			}
			return false;
		}
	}
}
