// Stands in for the framework's speech balloon: text centred over a point, with optional spaces left and right that a callback draws into.
namespace bririlin.unity.ui
{
	public class Balloon
	{
		public class Space
		{
			public float left;
		}

		public delegate void BalloonRender(Graphics g, float y, Space left, Space right);

		public int TextColor;

		private readonly string text_;
		private int spaceLeft_;
		private int spaceRight_;
		private BalloonRender render_;

		public Balloon(string text, int textColor)
		{
			text_ = text;
			TextColor = textColor;
		}

		public void SetSpace(int left, int right, int top, int bottom, BalloonRender render)
		{
			spaceLeft_ = left;
			spaceRight_ = right;
			render_ = render;
		}

		// (x, y) is the point under the tail; the text sits centred above it.
		public void Draw(Graphics g, float x, float y)
		{
			int w = g.GetFont().StringWidth2(text_);
			float left = x - (spaceLeft_ + w + spaceRight_) / 2f;
			int color = g.GetColor();
			g.SetColor(TextColor);
			g.DrawString2(text_, left + spaceLeft_, y - 17);
			g.SetColor(color);
			if (render_ != null)
			{
				int ox = g.GetOriginX(), oy = g.GetOriginY();
				g.SetOrigin(ox, oy + (int)y);
				render_(g, y, new Space { left = left }, new Space { left = left + spaceLeft_ + w });
				g.SetOrigin(ox, oy);
			}
		}
	}
}
