// Stands in for the framework's renderer: keeps origin, clip, colour, font, matrix and mode state, draws no pixels (no art ships) and records the text drawn in each frame for the host.
using System.Collections.Generic;

namespace bririlin.unity.ui
{
	public class Graphics
	{
		public const int LEFT = 1;
		public const int CENTER = 2;
		public const int RIGHT = 4;
		public const int TOP = 16;

		private static bool autoTextLayout_;

		private readonly List<string> texts_ = new List<string>();
		private int originX_;
		private int originY_;
		private float[] clip_;
		private int color_;
		private Font font_;
		private int flipMode_;
		private int[] renderMode_;
		private int[] blendMode_;
		private readonly Stack<float[]> clips_ = new Stack<float[]>();
		private readonly Stack<Font> fonts_ = new Stack<Font>();
		private readonly Stack<Matrix> matrices_ = new Stack<Matrix>();
		private readonly Stack<int[]> renderModes_ = new Stack<int[]>();
		private readonly Stack<int[]> blendModes_ = new Stack<int[]>();
		private readonly Stack<int[]> origins_ = new Stack<int[]>();

		public Graphics()
		{
			BeginFrame();
		}

		public static int GetColorOfRGB(int r, int g, int b)
		{
			return unchecked((int)0xFF000000) | ((r & 0xFF) << 16) | ((g & 0xFF) << 8) | (b & 0xFF);
		}

		public static void SetAutoTextLayout(bool enable)
		{
			autoTextLayout_ = enable;
		}

		// A new frame starts from a fresh state with no text drawn yet.
		public void BeginFrame()
		{
			texts_.Clear();
			originX_ = 0;
			originY_ = 0;
			clip_ = null;
			color_ = GetColorOfRGB(0, 0, 0);
			font_ = new Font(Font.DEFAULT_SIZE);
			flipMode_ = 0;
			renderMode_ = new int[] { 0, 255, 0 };
			blendMode_ = null;
			clips_.Clear();
			fonts_.Clear();
			matrices_.Clear();
			renderModes_.Clear();
			blendModes_.Clear();
			origins_.Clear();
		}

		// The text drawn in this frame, in draw order.
		public List<string> GetTexts()
		{
			return texts_;
		}

		public void SetColor(int color)
		{
			color_ = color;
		}

		public void SetColor(int r, int g, int b)
		{
			color_ = GetColorOfRGB(r, g, b);
		}

		internal int GetColor()
		{
			return color_;
		}

		public void SetFont(Font font)
		{
			font_ = font;
		}

		public Font GetFont()
		{
			return font_;
		}

		public Font GetFont(Font font)
		{
			return font_;
		}

		public void PushFont(int size)
		{
			fonts_.Push(font_);
			font_ = new Font(size);
		}

		public void PopFont()
		{
			font_ = fonts_.Pop();
		}

		public int StringWidth(string str)
		{
			return font_.StringWidth(str);
		}

		public void SetOrigin(int x, int y)
		{
			originX_ = x;
			originY_ = y;
		}

		public int GetOriginX()
		{
			return originX_;
		}

		public int GetOriginY()
		{
			return originY_;
		}

		// Moves the origin to (x, y) so drawing under the pushed matrix is relative to that point.
		public void BeginLocalCoordination(ref int x, ref int y)
		{
			origins_.Push(new int[] { originX_, originY_ });
			originX_ += x;
			originY_ += y;
			x = 0;
			y = 0;
		}

		public void EndLocalCoordination()
		{
			int[] o = origins_.Pop();
			originX_ = o[0];
			originY_ = o[1];
		}

		public void SetClip(float x, float y, float w, float h)
		{
			clip_ = new float[] { originX_ + x, originY_ + y, w, h };
		}

		// Narrows the clip to the rectangle; with push the old clip is kept for PopClip.
		public void ClipRect(float x, float y, float w, float h, bool push)
		{
			if (push)
			{
				clips_.Push(clip_);
			}
			float l = originX_ + x, t = originY_ + y, r = l + w, b = t + h;
			if (clip_ != null)
			{
				l = System.Math.Max(l, clip_[0]);
				t = System.Math.Max(t, clip_[1]);
				r = System.Math.Min(r, clip_[0] + clip_[2]);
				b = System.Math.Min(b, clip_[1] + clip_[3]);
			}
			clip_ = new float[] { l, t, System.Math.Max(0f, r - l), System.Math.Max(0f, b - t) };
		}

		public void PopClip()
		{
			clip_ = clips_.Pop();
		}

		public void ClearClip()
		{
			clip_ = null;
		}

		public void PushMatrix(Matrix m)
		{
			matrices_.Push(m);
		}

		public void PopMatrix()
		{
			matrices_.Pop();
		}

		public void SetRenderMode()
		{
			renderMode_ = new int[] { 0, 255, 0 };
		}

		public void SetRenderMode(int mode, int src)
		{
			renderMode_ = new int[] { mode, src, 0 };
		}

		public void SetRenderMode(int mode, int src, int dst)
		{
			renderMode_ = new int[] { mode, src, dst };
		}

		public void PushRenderMode(int mode, int src, int dst)
		{
			renderModes_.Push(renderMode_);
			SetRenderMode(mode, src, dst);
		}

		public void PopRenderMode()
		{
			renderMode_ = renderModes_.Pop();
		}

		public void PushBlendMode(int mode, int r, int g, int b, int a)
		{
			blendModes_.Push(blendMode_);
			blendMode_ = new int[] { mode, r, g, b, a };
		}

		public void PopBlendMode()
		{
			blendMode_ = blendModes_.Pop();
		}

		public void SetFlipMode(int mode)
		{
			flipMode_ = mode;
		}

		public void DrawImage(Image img, float x, float y)
		{
		}

		public void DrawImage(Image img, float x, float y, float sx, float sy, float w, float h)
		{
		}

		public void DrawScaledImage(Image img, float x, float y, float w, float h, float sx, float sy, float sw, float sh)
		{
		}

		public void FillRect(float x, float y, float w, float h)
		{
		}

		public void DrawRect(float x, float y, float w, float h)
		{
		}

		public void DrawLine(float x1, float y1, float x2, float y2, float width)
		{
		}

		public void DrawString(string str, float x, float y)
		{
			texts_.Add(str);
		}

		public void DrawString(string str, float x, float y, int anchor)
		{
			texts_.Add(str);
		}

		public void DrawString(long value, float x, float y)
		{
			texts_.Add(value.ToString());
		}

		public void DrawString(long value, float x, float y, int anchor)
		{
			texts_.Add(value.ToString());
		}

		// The style (LF) sets size and offsets for this string only; text is recorded as is.
		public void DrawString(string style, string str, float x, float y)
		{
			texts_.Add(str);
		}

		public void DrawString(string style, string str, float x, float y, int anchor)
		{
			texts_.Add(str);
		}

		public void DrawString2(string str, float x, float y)
		{
			texts_.Add(str);
		}

		public void DrawString2(string str, float x, float y, int anchor, int color)
		{
			texts_.Add(str);
		}

		public void DrawStringBold(string str, float x, float y, int color, int anchor)
		{
			texts_.Add(str);
		}

		public void DrawText(string str, float x, float y, float width, int anchor)
		{
			texts_.Add(str);
		}
	}
}
