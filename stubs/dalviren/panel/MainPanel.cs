// Stands in for the device's text-entry panel: Show returns at once; the host's `type TEXT` or `cancel` answers it later through the callback (null = cancelled).
using System;
using bririlin.unity.ui;

namespace dalviren.panel
{
	public class MainPanel
	{
		private static MainPanel open_;

		private readonly string title_;
		private readonly string text_;
		private readonly int maxLength_;
		private Action<string> done_;

		public MainPanel(string title, string text, int maxLength)
		{
			title_ = title;
			text_ = text;
			maxLength_ = maxLength;
		}

		public void Show(Canvas canvas, Action<string> done)
		{
			done_ = done;
			open_ = this;
			Console.WriteLine("[panel] " + title_ + ": " + text_);
		}

		// Host: answers the open panel; false when none is open.
		public static bool Answer(string text)
		{
			MainPanel panel = open_;
			if (panel == null)
			{
				return false;
			}
			open_ = null;
			if (text != null && text.Length > panel.maxLength_)
			{
				text = text.Substring(0, panel.maxLength_);
			}
			panel.done_(text);
			return true;
		}
	}
}
