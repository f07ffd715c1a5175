// 画面クラスは surface を読まないファイルからも GameView で呼ばれる
global using GameView = surface.GameView;

using System.Collections.Generic;
using bririlin.unity.form;
using bririlin.unity.surface;
using bririlin.unity.ui;

/*
 ゲーム画面(サイズ・タッチ領域・エフェクト)
*/

namespace surface
{
	/**
	 画面側のタッチ領域ID (17:カメラ 32:ライブ は GameForm.OnTouchEvent が受ける)
	*/
	public enum ViewTouch
	{
		SCREEN = 17,
		OBJECT = 22,
		/// <summary>
		/// Tap stores which half of a STATUS area was touched in StatusXFlag.
		/// </summary>
		STATUS = 23,
		LIVE_SKIP = 32,
		END_FESTIVAL = 34,
	}

	/// <summary>
	/// Collects the touch areas registered while a frame is drawn and replays a tap through them.
	/// Areas are kept in draw order and hit-tested from the newest. The top form receives DOWN, UP
	/// and CLICK events, and then Apply acts on the area's value.
	/// </summary>
	public class GameView
	{
		/// <summary>
		/// Width taken off the game area when the app reports IsSide; a 480-wide app then gives a
		/// game width of 440.
		/// </summary>
		private const int SIDE_SOFT_WIDTH = 40;
		/// <summary>
		/// Side of the square touch box around a sprite point: a centre of (60, 80) gives a box
		/// from 52 to 68 and from 72 to 88.
		/// </summary>
		private const int SEB_TOUCH_SIZE = 16;
		/// <summary>
		/// When the list is full, Add drops the oldest area, which is the one drawn lowest.
		/// </summary>
		private const int AREA_MAX = 256;

		private static GameView instance_ = null;

		/**
		 ステータス欄の右側(1)/左側(0)に触れた
		*/
		public int StatusXFlag = 0;

		/// <summary>
		/// Later entries were drawn later and count as on top, so searches run from the end.
		/// </summary>
		private readonly List<Area> areas_ = new List<Area>();
		/// <summary>
		/// Set for the DOWN dispatch in Tap; touching_ is cleared before UP, so CheckFirstTouch is
		/// true only while DOWN events are being delivered.
		/// </summary>
		private int firstTouchId_ = -1;
		private bool touching_ = false;
		/// <summary>
		/// Copied into every area that is added; Tap ignores areas whose form is not the current
		/// top form.
		/// </summary>
		private FormBase drawForm_ = null;

		/*
		 タッチ領域(画面座標)
		*/
		private class Area
		{
			public TouchComponent component;
			public int x, y, w, h;
			public TouchOption option;
			public FormBase form;
		}

		public static GameView GetInstance()
		{
			if (instance_ == null)
			{
				instance_ = new GameView();
			}
			return instance_;
		}

		public int GetSideSoftWidth()
		{
			return IApplication.GetCurrentApp().IsSide() ? SIDE_SOFT_WIDTH : 0;
		}

		public int GetGameWidth()
		{
			return IApplication.GetCurrentApp().GetWidth() - GetSideSoftWidth();
		}

		public int GetGameHeight()
		{
			return IApplication.GetCurrentApp().GetHeight();
		}

		/// <summary>
		/// 新しいフレームの描画前: 前フレームのタッチ領域を捨てる
		/// </summary>
		public void BeginFrame()
		{
			this.areas_.Clear();
		}

		// 以降に登録される領域を描いているフォーム
		public void SetDrawForm(FormBase form)
		{
			this.drawForm_ = form;
		}

		public void ClearTouchComponent()
		{
			this.areas_.Clear();
		}

		//--------------------------------------------
		// タッチ領域の登録(描画中に呼ぶ)
		//--------------------------------------------

		// 領域なし = 画面全体
		public static void AddTouch(int id)
		{
			AddTouch(id, 0, null);
		}

		public static void AddTouch(int id, TouchOption option)
		{
			AddTouch(id, 0, option);
		}

		public static void AddTouch(int id, int value, TouchOption option)
		{
			GameView v = GetInstance();
			v.Add(id, value, 0, 0, v.GetGameWidth(), v.GetGameHeight(), 0, 0, 0, option);
		}

		public static void AddTouch(Graphics g, int id, int x, int y, int w, int h)
		{
			AddTouch(g, id, x, y, w, h, 0, null);
		}

		public static void AddTouch(Graphics g, int id, int x, int y, int w, int h, int value)
		{
			AddTouch(g, id, x, y, w, h, value, null);
		}

		/// <summary>
		/// Coordinates are relative to g's origin and are converted to screen space; the paint
		/// point is the box's top-left corner.
		/// </summary>
		public static void AddTouch(Graphics g, int id, int x, int y, int w, int h, int value, TouchOption option)
		{
			x += g.GetOriginX();
			y += g.GetOriginY();
			GetInstance().Add(id, value, x, y, w, h, x, y, 0, option);
		}

		// スプライトの矢印など: (x, y) を中心とした枠
		public static void AddTouch(Graphics g, int id, int x, int y, Seb seb, int frame, int value)
		{
			AddTouch(g, id, x, y, seb, frame, value, null);
		}

		public static void AddTouch(Graphics g, int id, int x, int y, Seb seb, int frame, int value, TouchOption option)
		{
			x += g.GetOriginX();
			y += g.GetOriginY();
			GetInstance().Add(id, value, x - SEB_TOUCH_SIZE / 2, y - SEB_TOUCH_SIZE / 2, SEB_TOUCH_SIZE, SEB_TOUCH_SIZE, x, y, frame, option);
		}

		/// <summary>
		/// Option margins grow the hit box outward without moving the paint point: x 100 and w 50
		/// with marginLeft 4 and marginRight 6 become x 96 and w 60.
		/// </summary>
		private void Add(int id, int value, int x, int y, int w, int h, int paintX, int paintY, int paintFrame, TouchOption option)
		{
			Area a = new Area();
			a.component = new TouchComponent();
			a.component.id = id;
			a.component.value = value;
			a.component.paintX = paintX;
			a.component.paintY = paintY;
			a.component.paintFrame = paintFrame;
			a.x = x;
			a.y = y;
			a.w = w;
			a.h = h;
			a.option = option;
			a.form = this.drawForm_;
			if (option != null)
			{
				a.x -= option.marginLeft;
				a.y -= option.marginTop;
				a.w += option.marginLeft + option.marginRight;
				a.h += option.marginTop + option.marginBottom;
			}
			if (this.areas_.Count >= AREA_MAX)
			{
				this.areas_.RemoveAt(0);
			}
			this.areas_.Add(a);
		}

		/// <summary>
		/// Returns the most recently added component with this id and value, or null if there is
		/// none.
		/// </summary>
		public TouchComponent GetComponent(int id, int value)
		{
			for (int i = this.areas_.Count - 1; i >= 0; i--)
			{
				TouchComponent c = this.areas_[i].component;
				if (c.id == id && c.value == value)
				{
					return c;
				}
			}
			return null;
		}

		// エフェクトは描かれないので、呼び出し側が設定する入れ物だけを返す
		public TouchEffect AddEffect(int type, int x, int y, int frame, TouchComponent component)
		{
			return new TouchEffect();
		}

		/// <summary>
		/// 今のタッチが id の領域から始まったか
		/// </summary>
		public bool CheckFirstTouch(int id)
		{
			return this.touching_ && this.firstTouchId_ == id;
		}

		/// <summary>
		/// (x, y) を押して離す。一番上のフォームの領域だけを上から順に見て、
		/// フォームが false(処理済み)を返すまで下の領域へ渡す。
		/// 一番上の領域のクリックが処理されなければ、その値を適用する
		/// </summary>
		public void Tap(int x, int y)
		{
			FormBase form = FormManager.GetInstance().GetTopForm();
			// Hits are gathered newest first, so hits[0] is the topmost area under the point.
			List<Area> hits = new List<Area>();
			for (int i = this.areas_.Count - 1; i >= 0; i--)
			{
				Area a = this.areas_[i];
				// Edges are half-open: a tap at x + w or at y + h falls outside the area.
				if (a.form == form && a.x <= x && x < a.x + a.w && a.y <= y && y < a.y + a.h)
				{
					hits.Add(a);
				}
			}
			if (form == null || hits.Count == 0)
			{
				return;
			}
			Area first = hits[0];
			this.firstTouchId_ = first.component.id;
			if (first.component.id == (int)ViewTouch.STATUS)
			{
				this.StatusXFlag = (x >= first.x + first.w / 2) ? 1 : 0;
			}
			this.touching_ = true;
			// Dispatch returns null when the form handled DOWN on the top area. In that case an
			// area whose value has a kind in the high 16 bits is selected at once; for example,
			// 0x50003 sets index 3.
			if (Dispatch(form, TouchEvent.TYPE_DOWN, x, y, hits) == null && (first.component.value & unchecked((int)0xFFFF0000)) != 0)
			{
				form.SetTouchValue(first.component.value, first.component.value & 0xFFFF); // 押したボタンを選ぶ
			}
			this.touching_ = false;
			Dispatch(form, TouchEvent.TYPE_UP, x, y, hits);
			// Apply runs only when the form declined the CLICK on the top area and that form is
			// still on top, so a click that opened or closed a form is not applied a second time.
			if (Dispatch(form, TouchEvent.TYPE_CLICK, x, y, hits) == first && FormManager.GetInstance().GetTopForm() == form)
			{
				Apply(form, first, x, y);
			}
		}

		// 処理しなかった最初の領域を返す(その前に処理されたらnull)
		private static Area Dispatch(FormBase form, int type, int x, int y, List<Area> hits)
		{
			// Events go to the hits in order until the form returns false. The result is hits[0]
			// when the form declined it, and null otherwise, including when the top form changes
			// before anything is delivered.
			Area open = null;
			for (int i = 0; i < hits.Count; i++)
			{
				if (FormManager.GetInstance().GetTopForm() != form)
				{
					break;
				}
				if (!form.OnTouchEvent(new TouchEvent(type, x, y, hits[i].component)))
				{
					break;
				}
				if (open == null)
				{
					open = hits[i];
				}
			}
			return open;
		}

		/*
		 値 = 種類 << 16 | 番号。種類 0 はキー番号(0 は決定)。
		 種類つきの値は1回目のタップで選び、選ばれているものをもう一度タップすると決定。
		 スクロールバー・スライダーは位置で決め、スクロールは選択をその範囲に収める。追加の値はそのまま設定する
		*/
		private static void Apply(FormBase form, Area a, int x, int y)
		{
			int value = a.component.value;
			// Areas with id 0 or 33 are given a fixed nonzero kind, so they never take the key
			// branch.
			if (a.component.id == 0)
			{
				value |= 0x30000; // タイトルのメニュー
			}
			else if (a.component.id == 33)
			{
				value |= 0x120000; // 下のバー
			}
			int kind = value & unchecked((int)0xFFFF0000);
			int index = value & 0xFFFF;
			TouchOption o = a.option;
			if (kind == 0)
			{
				// Kind 0 sends a key: value 0 sends KEY_A, and value 3 sends 1 << 3 = 8.
				Canvas.GetInstance().KeyClick((value == 0) ? Canvas.KEY_A : 1 << value);
			}
			else if (kind == 0x40000 && o != null && o.values != null && o.values.Length >= 3)
			{
				// Scroll bar: values[0] is the total, values[1] the visible count and values[2]
				// the key of the kept selection. With 20 and 5, h 100 and a tap 50 below a.y, max
				// is 15 and pos is 50 * 16 / 100 = 8. The selection is then clamped to 8..12.
				int max = System.Math.Max(o.values[0] - o.values[1], 0);
				int pos = System.Math.Clamp((y - a.y) * (max + 1) / System.Math.Max(a.h, 1), 0, max);
				form.SetTouchValue(value, pos);
				int sel = form.GetTouchValue(o.values[2], 0);
				form.SetTouchValue(o.values[2], System.Math.Clamp(sel, pos, pos + o.values[1] - 1));
			}
			else if (o != null && o.drag && o.values.Length >= 5)
			{
				// Slider: values[0] is the left edge, values[2] the width and values[4] the step
				// count. A tap at x 150 on a bar starting at 100, 200 wide with 10 steps, gives 50
				// * 10 / 200 = 2.
				form.SetTouchValue(value, System.Math.Clamp((x - o.values[0]) * o.values[4] / System.Math.Max(o.values[2], 1), 0, o.values[4] - 1));
			}
			else if (o != null && o.extendValues != null)
			{
				form.SetTouchValue(value, index);
			}
			else if (form.GetTouchValue(value, index) == index)
			{
				// The index is already selected, so this second tap confirms with KEY_A; a first
				// tap reaches the else branch and only selects.
				Canvas.GetInstance().KeyClick(Canvas.KEY_A);
			}
			else
			{
				form.SetTouchValue(value, index);
			}
			// Extra values run after every branch: kind 0 entries send 1 << v as a key, and the
			// others set their own low 16 bits as the index.
			if (o != null && o.extendValues != null)
			{
				foreach (int v in o.extendValues)
				{
					if ((v & unchecked((int)0xFFFF0000)) == 0)
					{
						Canvas.GetInstance().KeyClick(1 << v);
					}
					else
					{
						form.SetTouchValue(v, v & 0xFFFF);
					}
				}
			}
		}
	}

	/**
	 画面上のゲームパッド(キーは端末から来るので出さない)
	*/
	public class GamePad
	{
		private static GamePad instance_ = null;

		public bool hide_ = true;

		public static GamePad GetInstance()
		{
			if (instance_ == null)
			{
				instance_ = new GamePad();
			}
			return instance_;
		}
	}
}
