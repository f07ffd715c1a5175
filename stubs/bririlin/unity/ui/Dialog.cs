// Stands in for the device's modal dialog: Show prints the title and text and returns the default button at once.
namespace bririlin.unity.ui
{
	public class Dialog
	{
		private const int TYPE_YESNO = 3;
		private const int BUTTON_OK = 1;
		private const int BUTTON_YES = 4;

		private readonly int type_;
		private readonly string title_;
		private string text_;

		public Dialog(int type, string title)
		{
			type_ = type;
			title_ = title;
		}

		public void SetText(string text)
		{
			text_ = text;
		}

		public int Show()
		{
			System.Console.WriteLine("[dialog] " + title_);
			System.Console.WriteLine(text_);
			return (type_ == TYPE_YESNO) ? BUTTON_YES : BUTTON_OK;
		}
	}
}
