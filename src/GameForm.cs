/*
 * Runs the main game screen. Init resets the zoom, pinch value and state, fills the experience
 * table and caches the singletons. Update runs _update one or more times per frame, depending on a
 * saved flag and debug keys, and then does any pending auto-save. Draw clamps scale_ before
 * drawing and adds debug text. VIEW_W and VIEW_H are static and are refreshed from view_ in both
 * the update and the draw paths, so they always match the current view.
 */
using bririlin.common.cfg;
using bririlin.unity.m3d4.util3d;
using bririlin.unity.ui;
using bririlin.unity.util;
using main;
using model;
using java.lang;
using java.util;

namespace form {
	public partial class GameForm : MyFormBase {
		private static readonly int[][] softLabels_ = new int[][] { new int[] { 7, 8 }, new int[2], new int[2], new int[2], new int[2], new int[2] };

		/** getScaleMax(ズームアウトした場合) で一時保持する値 */
		public const int PINCH_SACLE_PADDING = 40;
		/// <summary>
		/// Update compares flgDrag_ against these values by equality; it checks only FLG_DRAG_UP.
		/// </summary>
		public const int FLG_DRAG_OFF = 0;
		public const int FLG_DRAG_VERTICAL = 1;
		public const int FLG_DRAG_HORIZONTAL = 2;
		public const int FLG_DRAG_UP = 4;

		/// <summary>
		/// These are passed to ChangeState; Init always starts in STATE_MAIN.
		/// </summary>
		public const int STATE_MAIN = 0;
		public const int STATE_BUILD = 1;
		public const int STATE_STOCK = 2;
		public const int STATE_CHANGE_MAPCHIP = 3;
		public const int STATE_SELECT_MAPCHIP = 4;
		public const int STATE_CUSTOMER_LIST = 5;

		public const int VIEW_X = 0;
		public const int VIEW_Y = 0;

		/// <summary>
		/// These are bit flags OR-ed into dragDir_, and the two masks group the vertical and
		/// horizontal directions.
		/// </summary>
		public const int DRAG_DIR_NONE = 0;
		public const int DRAG_DIR_UP = 1;
		public const int DRAG_DIR_BOTTOM = 2;
		public const int DRAG_DIR_RIGHT = 4;
		public const int DRAG_DIR_LEFT = 8;
		public const int MASK_DRAG_VERTICAL = DRAG_DIR_UP | DRAG_DIR_BOTTOM;
		public const int MASK_DRAG_HORIZONTAL = DRAG_DIR_RIGHT | DRAG_DIR_LEFT;

		internal int TDownX;
		internal int TDownY;

		internal int[][] TDownPo = JTool.MakeArray<int[][]>(4, 4);

		public int select_ = -1;

		private int leftState_ = -1;
		private int rightState_ = -1;

		private static AppData apdat_;
		private Canvas canvas_;
		private FormManager formMan_;

		/// <summary>
		/// This is a percentage shared by all instances; Init sets it to 100 and Draw clamps it
		/// every frame.
		/// </summary>
		public static int scale_;
		public int pinchScaleValue_;

		public static int errorFunc_ = 0;

		private TextLayout textLay_;

		public bool buildTrackX_;
		public bool buildTrachY_;
		public bool isBuildTrack_;

		public int buildDownX_;
		public int buildDownY_;
		public bool buildLock_;
		public int touchBuildDragFrame_;
		public bool touchSkip_;

		public static Image imgComTouch_;

		public bool autoSave_;

		public int subWndX_;
		public int subWndY_;
		public int subWndDragFrame_;
		public int flgDrag_;
		public int frameWndBtn_;

		internal static int GameWidth;
		internal static int GameHeight;

		public static int VIEW_W = 240;
		public static int VIEW_H = 240;

		public surface.GameView touchPanel_;
		public static Image imgButtonEffect_;

		public int state_;
		private SubForm dialog_;
		private SubForm menu_;

		private int frame_;

		private int dragDir_;
		private int touchDownX_;
		private int touchDownY_;

		private int preDragX_;
		private int preDragY_;
		private int samePosCount_;

		private int[] getScaleRange_tmp = new int[2];

		private int PageState_;

		private int[] DanceAnim = new int[] { 22, 23, 12, 13, 6, 6, 9, 0, 3, 13, 12, 13, 6, 3, 0, 9, 6, 23, 22, 23, 3, 24 };

		private int oldGameWidth_, oldGameHeight_;

		internal int TDragOn = 0;
		internal int TDragStart = 0;

		/**
		 * タッチのカウンタ(自身、s、p で参照)<br>
		 * 檻のチップ表示切替などに使う。
		 */
		internal int TDown = 0;

		internal int TRoadSkip;

		internal bool touchDragCamera_;
		internal bool touchBuildDrag_;
		internal Vector3D touchCameraSpeed_ = new Vector3D();
		internal Vector3D touchCameraDecimal_ = new Vector3D();
		internal FastVector touchCameraPoint_ = new FastVector();

		private int touchInfoChange_;

		public bool bottomBarScrollMode_;

		/// <summary>
		/// apdat_ is static, so each new GameForm overwrites the AppData reference for every
		/// instance.
		/// </summary>
		public GameForm() :base(2) {
			apdat_ = AppData.GetInstance();
			canvas_ = Canvas.GetInstance();
			formMan_ = FormManager.GetInstance();
		}

		public override string ToString () {
			return "GameForm:" + this.state_;
		}

		public override bool Init () {
			base.Init();
			canvas_.DecideKeyState();

			scale_ = 100; //100が50に変わるかもしれないので
			// The pinch value starts at 120, independent of scale_.
			pinchScaleValue_ = 60 * 2;

			ChangeState(STATE_MAIN);

			apdat_.sysSave_.ints[12] = 0;
			// Linear filtering is enabled only when saved slot 3 holds exactly 1.
			canvas_.SetLinearFilterEnable(apdat_.save_.ints[3] == 1);

			this.touchPanel_ = surface.GameView.GetInstance();

			// The experience table is rebuilt on every Init, so its contents never depend on
			// earlier values.
			EextExp();

			return true;
		}

		public override bool Update () {
			base.Update();

			// roop is the number of _update steps this frame. It is 1 normally, or 2 when save
			// slot 1 is 1 and no form or menu mode is active. Debug key 16 sets it to 8, or 400
			// with key 32. Key 1024 is checked later, so it overrides with 60, or 400 with key 32.
			int roop = 1;
			if (MyFormBase.ModeForm == 0 && MyFormBase.ModeMenu == 0) {
				if (apdat_.save_.ints[1] == 1) {
					roop = 2;
				}
			}
			if (bririlin.common.cfg.Config.DEBUG && canvas_.CheckKeyState(16)) {
				MyFormBase.ModeFormZenkai = -1;
				roop = 8;
				if (canvas_.CheckKeyState(32)) {
					roop = 400;
				}
			}
			if (bririlin.common.cfg.Config.DEBUG && canvas_.CheckKeyState(1024)) {
				MyFormBase.ModeFormZenkai = -1;
				roop = 60;
				if (canvas_.CheckKeyState(32)) {
					roop = 400;
				}
			}
			if (bririlin.common.cfg.Config.DEBUG && canvas_.CheckKeyPulse(2048)) {
				return this.Push(new DebugForm());
			}

			// touchSkip_ is read and cleared at once, so it forces a single step for this frame
			// only and overrides any speed-up above.
			bool erq = this.touchSkip_;
			this.touchSkip_ = false;
			if (erq) {
				roop = 1;
			}

			// This runs once per Update call, not once per _update step.
			this.samePosCount_++;
			// The sub window speeds up while flgDrag_ is FLG_DRAG_UP. sp is frame*4 capped at 20,
			// and X moves by sp squared: 16, 64, 144, 256, then 400 per frame from frame 5. If
			// both direction bits are set, the moves cancel.
			if (this.flgDrag_ == FLG_DRAG_UP) {
				this.subWndDragFrame_++;
				int sp = this.subWndDragFrame_ * 4;
				if (sp > 20) {
					sp = 20;
				}

				if ((this.dragDir_ & DRAG_DIR_RIGHT) != 0) {
					this.subWndX_ += sp * sp;
				}
				if ((this.dragDir_ & DRAG_DIR_LEFT) != 0) {
					this.subWndX_ -= sp * sp;
				}
			}

			for (int i = 0; i < roop; i++) {
				this._update(i);
			}

			// The auto-save happens once after all steps, and the flag is then cleared so the save
			// is not repeated next frame.
			if (autoSave_) {
				apdat_.SaveGame(true);
				autoSave_ = false;
			}

			return true;
		}

		/// <summary>
		/// A finished dialog is consumed first: dialog_ is nulled so it is handled once, and result
		/// 0 shows the 'yes' message, any other value the 'no' message. That step returns before
		/// MainProcess, so no game processing happens in it.
		/// </summary>
		private bool _update (int frameCount) {
			VIEW_W = view_.GetGameWidth();
			VIEW_H = view_.GetGameHeight();

			if (this.dialog_ != null) {
				int result = this.dialog_.result_;
				this.dialog_ = null;
				if (result == 0) {
					return this.Push(SubForm.MakeDialog(LT("『はい』が選ばれました")));
				} else {
					return this.Push(SubForm.MakeDialog(LT("『いいえ』が選ばれました")));
				}
			}

			apdat_.PlayBgm(SoundBGM);

			// The modulo wraps the counter to 0 when it reaches int.MaxValue, instead of
			// overflowing to a negative value.
			this.frame_ = (this.frame_ + 1) % int.MaxValue;

			this.MainProcess(frameCount);

			// Soft labels are set after MainProcess so they reflect the state this step produced.
			SoftKeyChange();
			SetSoftLabel(SoftLabelTemp1, SoftLabelTemp2, null, null);
			canvas_.UpdateSoftLabel();

			// When a form or menu mode is pending, the labels are blanked and SubForm(9) is pushed
			// on top.
			if (ModeForm != 0 || ModeMenu != 0) {
				SoftLabelTemp1 = " ";
				SoftLabelTemp2 = " ";
				return this.Push(new SubForm(9));
			}

			return true;
		}

		public override void Draw (Graphics g) {
			base.Draw(g);

			VIEW_W = view_.GetGameWidth();
			VIEW_H = view_.GetGameHeight();

			// The upper bound allows 40 past GetScaleMax. For example, if the maximum is 200, a
			// scale_ of 250 becomes 240, and SetScale is called only when the value actually
			// changes.
			int res = AppData.Clamp(scale_, GetScaleMin(), GetScaleMax() + PINCH_SACLE_PADDING);
			if(res != scale_){
				SetScale(res);
			}

			this._draw(g);

			// The sub window and drag readouts and the origin markers appear whenever DM_On[1] is
			// 1, even without DEBUG_CMD.
			if (DM_On[1] == 1) {
				g.SetColor(30, 30, 255);
				g.DrawString("subWndX_ = " + this.subWndX_ + " dragDir_=" + this.dragDir_, 5, 53);
				g.DrawString("flgDrag_=" + this.flgDrag_, 5, 67);
				this._drawOrigin(g);
			}

			if (bririlin.common.cfg.Config.DEBUG_CMD) {
				if (DM_On[0] == 1) {
					g.SetColor(30, 30, 255);
					g.DrawString(FormManager.GetInstance().GetFps(), 5, 25);
				}
				if (DM_On[1] == 1) {
					g.SetColor(30, 30, 255);
					// Free and total memory are shown in kilobytes (divided by 1024).
					g.DrawString(JRuntime.GetRuntime().FreeMemory() / 1024 + "/" + JRuntime.GetRuntime().TotalMemory() / 1024, 5, 39);
				}
			}
		}

		public void ResetOffscreenImage () {
			// This is the same assignment the debug fast-forward keys make in Update.
			ModeFormZenkai = -1;
		}

		/**
		 * 常時表示テストコード
		 */
		public void _drawOrigin (Graphics g) {
			// It draws white tick marks with labels at y 0, y 240 and the bottom row, then blue
			// readouts of the scale, offscreen image size and view sizes.
			g.SetColor(0xff, 0xff, 0xff);
			g.FillRect(0, 0, 12, 1);
			g.DrawString("0", 16, 0);

			g.FillRect(0, 240, 12, 1);
			g.DrawString("240", 16, 240);

			g.FillRect(0, view_.GetGameHeight() - 1, 12, 1);
			g.DrawString("view_.getGameHeight()-1", 16, view_.GetGameHeight(), 64);

			g.FillRect(view_.GetGameWidth() - 12, GetGameHeight() - 1, 12, 1);
			g.DrawString("getGameHeight()-1", view_.GetGameWidth(), GetGameHeight(), 68);

			g.SetColor(0x00, 0x00, 0xff);
			g.DrawString("scale_ = " + scale_ + "%", view_.GetGameWidth(), 36, 4);

			g.SetColor(0x00, 0x00, 0xff);
			g.DrawString(LT("ｵﾌｽｸ <0>,<1>", "" + imgOff.GetWidth() + "\t" + imgOff.GetHeight()), view_.GetGameWidth(), 51, 4);
			g.DrawString("getGameWidth() " + GetGameWidth() + "," + GetGameHeight(), view_.GetGameWidth(), 81, 4);
			g.DrawString("VIEW_W, VIEW_H " + VIEW_W + "," + VIEW_H, view_.GetGameWidth(), 96, 4);
			g.DrawString("view_.getSideSoftWidth() " + view_.GetSideSoftWidth(), view_.GetGameWidth(), 111, 4);
			g.DrawString("(view_.getGameHeight() - 240) / 2 " + (view_.GetGameHeight() - 240) / 2, view_.GetGameWidth(), 126, 4);

		}

		// Goods need GoodsExp of nextExpTable_[level] to level up: 100 at level 0, then (level + 1)
		// squared hundreds.
		private static void EextExp() {
			for (int i = 0; i < MyFormBase.nextExpTable_.Length; i++) {
				// For example, level 2 needs 100*3*3 = 900 and level 4 needs 2500.
				MyFormBase.nextExpTable_[i] = 100 * (i + 1) * (i + 1);
			}
		}
	}
}
