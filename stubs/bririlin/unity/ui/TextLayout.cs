// Stands in for the framework's text layout: wraps text to a box width, pages it by line step, and draws (records) the lines that fit.
using System.Collections.Generic;

namespace bririlin.unity.ui
{
	public class TextLayout
	{
		private static readonly Dictionary<string, Seb> pictographs_ = new Dictionary<string, Seb>();

		private int width_;
		private int height_;
		private int fontSize_ = Font.DEFAULT_SIZE;
		private int lineSpace_;
		private int color_ = Graphics.GetColorOfRGB(0, 0, 0);
		private int speed_;
		private string text_ = string.Empty;
		private List<string> lines_;
		private static readonly System.Text.RegularExpressions.Regex markup_ = new System.Text.RegularExpressions.Regex(@"\G</?[a-z]{2}(=[^>]*)?>");

		public TextLayout()
		{
		}

		public TextLayout(bool autoLayout, bool wordWrap)
		{
		}

		public static void AddPictograph(string name, Seb seb, int frame, int a, int b, int c, int d)
		{
			pictographs_[name] = seb;
		}

		// Lays out text in a w x h box with the current font and draws the lines that fit.
		public static void Draw(Graphics g, string text, float x, float y, int w, int h, int color, int lineSpace, int anchor)
		{
			TextLayout t = new TextLayout();
			t.SetSize(w, h);
			t.SetFontSize(g.GetFont().GetSize());
			t.SetLineSpace(lineSpace);
			t.SetColor(color);
			t.SetText(text);
			t.Draw(g, x, y);
		}

		public void SetSize(int width, int height)
		{
			width_ = width;
			height_ = height;
			lines_ = null;
		}

		public void SetFontSize(int size)
		{
			fontSize_ = size;
			lines_ = null;
		}

		public void SetLineSpace(int space)
		{
			lineSpace_ = space;
		}

		public void SetColor(int color)
		{
			color_ = color;
		}

		public void SetSpeed(int speed)
		{
			speed_ = speed;
		}

		public void SetText(string text)
		{
			text_ = text;
			lines_ = null;
		}

		// Lays the text out now, so GetHeight is known before the first Draw.
		public void Flush()
		{
			Font font = new Font(fontSize_);
			lines_ = new List<string>();
			System.Text.StringBuilder line = new System.Text.StringBuilder();
			int w = 0;
			for (int i = 0; i < text_.Length; i++)
			{
				char c = text_[i];
				// Markup such as <co=3c64c8>, </co> and <po=m> sets colour and position; it takes no room.
				System.Text.RegularExpressions.Match tag = markup_.Match(text_, i);
				if (tag.Success)
				{
					i += tag.Length - 1;
					continue;
				}
				if (c == '\r')
				{
					continue;
				}
				if (c == '\n')
				{
					lines_.Add(line.ToString());
					line.Clear();
					w = 0;
					continue;
				}
				int cw = font.CharWidth(c);
				if (w + cw > width_ && line.Length > 0)
				{
					lines_.Add(line.ToString());
					line.Clear();
					w = 0;
				}
				line.Append(c);
				w += cw;
			}
			if (line.Length > 0)
			{
				lines_.Add(line.ToString());
			}
		}

		public int GetLineStep()
		{
			return fontSize_ + lineSpace_;
		}

		public int GetHeight()
		{
			if (lines_ == null)
			{
				Flush();
			}
			return (lines_.Count == 0) ? 0 : lines_.Count * GetLineStep() - lineSpace_;
		}

		public void Draw(Graphics g, float x, float y)
		{
			Draw(g, x, y, 0);
		}

		// Draws the lines that lie wholly inside the box after scrolling up by scrollY pixels.
		public void Draw(Graphics g, float x, float y, int scrollY)
		{
			if (lines_ == null)
			{
				Flush();
			}
			int color = g.GetColor();
			g.PushFont(fontSize_);
			g.SetColor(color_);
			for (int i = 0; i < lines_.Count; i++)
			{
				int ly = i * GetLineStep() - scrollY;
				if (ly >= 0 && ly + fontSize_ <= height_)
				{
					g.DrawString(lines_[i], x, y + ly);
				}
			}
			g.PopFont();
			g.SetColor(color);
		}
	}
}
