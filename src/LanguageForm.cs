/*
 * Draws a button with the upper-case language code at the screen's top-left and registers it as
 * touch area 40. OnTouchEvent consumes every event for that area and, on a click, runs the
 * callback saved by the latest DrawButton call.
 */
using bririlin.unity.ui;
using bririlin.unity.util;

/*
 言語選択ボタン
*/

namespace system.form
{
	public class LanguageForm
	{
		private const int TOUCH_ID = 40;

		private static System.Action onSelect_ = null;

		/// <summary>
		/// 画面左上に今の言語のボタンを描き、押されたら onSelect を呼ぶ
		/// </summary>
		public static void DrawButton(Graphics g, System.Action onSelect, int size)
		{
			onSelect_ = onSelect;
			string str = Language.GetLanguageCode().ToUpperInvariant();
			int x = g.GetOriginX();
			int y = g.GetOriginY();
			// Drawing at origin (0,0) pins the button to screen (2,2); the caller's origin is
			// restored at the end.
			g.SetOrigin(0, 0);
			g.PushFont(size - 6);
			int w = g.StringWidth(str) + 12;
			g.SetColor(Graphics.GetColorOfRGB(255, 255, 255));
			g.FillRect(2, 2, w, size);
			g.SetColor(Graphics.GetColorOfRGB(60, 100, 200));
			g.DrawRect(2, 2, w, size);
			g.DrawString(str, 2 + w / 2, 5, Graphics.CENTER);
			g.PopFont();
			surface.GameView.AddTouch(g, TOUCH_ID, 2, 2, w, size);
			g.SetOrigin(x, y);
		}

		/// <summary>
		/// ボタンへのタッチならfalse(処理済み)
		/// </summary>
		public static bool OnTouchEvent(TouchEvent e)
		{
			if (e.component == null || e.component.id != TOUCH_ID)
			{
				return true;
			}
			if (e.type == TouchEvent.TYPE_CLICK && onSelect_ != null)
			{
				onSelect_();
			}
			return false;
		}
	}
}
