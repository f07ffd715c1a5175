/*
 * Implements one pop-up form class whose behaviour is chosen by type_. The types cover message
 * dialogs, a save-progress box, a three-item save menu, a countdown wait and the default screen
 * that drives the main game loop. Factory methods set type_ and the text or buttons, and Init then
 * fetches the shared AppData, Canvas and FormManager singletons. Each frame, Update reads input
 * and eventually calls Pop, leaving the choice in result_ for whoever pushed the form. Draw
 * offsets and centres the origin, then hands off to _draw, which picks a layout by type_; both
 * read the per-type row of configData_.
 */
using System;
using java.lang;
using bririlin.common.cfg;
using bririlin.unity.form;
using bririlin.unity.ui;
using bririlin.unity.util;
using main;
using surface;

namespace form
{
	public partial class SubForm:MyFormBase
	{
		/// <summary>
		/// Values for type_; each one is also a row index into configData_, so the thirteen
		/// constants 0 to 12 must stay in step with its thirteen rows.
		/// </summary>
		public const int TYPE_TALK = 0;
		public const int TYPE_DIALOG = 1;
		public const int TYPE_NO_MYMENU = 2;
		public const int TYPE_MAIN_MENU = 3;
		public const int TYPE_SYSTEM_MENU = 4;
		public const int TYPE_CONFIG = 5;
		public const int TYPE_MANUAL = 6;
		public const int TYPE_SAVE = 7;
		public const int TYPE_WAIT = 8;
		public const int TYPE_DEFAULT = 9;
		public const int TYPE_TEST = 10;
		public const int TYPE_TEST2 = 11;
		public const int TYPE_SAVE_MENU = 12;
		
		
		
		/// <summary>
		/// Indices into MENU_STR, which has one entry for each of these ten values.
		/// </summary>
		private const int MENU_SYSTEM = 0;
		private const int MENU_SAVE = 1;
		private const int MENU_CONFIG = 2;
		private const int MENU_TUTORIAL = 3;
		private const int MENU_RANKING = 4;
		private const int MENU_EXIT = 5;
		private const int MENU_INFO = 6;
		
		private const int MENU_CONTINUE = 7;
		private const int MENU_NEWGAME = 8;
		private const int MENU_DELETE = 9;
		
		/// <summary>
		/// One row per TYPE_ value. Columns 0 and 1 are indices into AppData.softLabels_ (read only
		/// for TYPE_SAVE_MENU). Column 2 is added to y when the bottom form is the game form.
		/// Column 3 equal to 1 marks a menu type, which is true only for TYPE_MAIN_MENU and
		/// TYPE_SYSTEM_MENU.
		/// </summary>
		private static readonly int[][] configData_ = new int[][]{new int[]{0, 0, 13, 0}, new int[]{0, 3, 13, 0}, new int[]{0, 0, 13, 0}, new int[]{7, 3, 3, 1}, new int[]{11, 3, 3, 1}, new int[]{0, 3, 13, 0}, new int[]{0, 3, 13, 0}, new int[]{0, 3, 13, 0}, new int[]{0, 0, 13, 0}, new int[]{0, 0, 13, 0}, new int[]{0, 0, 13, 0}, new int[]{0, 0, 13, 0}, new int[]{0, 3, 13, 0}};
		/// <summary>
		/// Draw sets this to a new value at each step, so after an exception it holds the last step
		/// that was reached.
		/// </summary>
		public static int errorFunc_ = 0;
		
		private static readonly string[] MENU_STR = new string[]{"ｼｽﾃﾑ", "セーブ", "設定変更", "遊び方", "Netﾗﾝｷﾝｸﾞ", "ｹﾞｰﾑ終了", "情報", "続きから", "最初から", "削除する"};
		public const string BUTTONSTR_HAI_IIE = "はい\tいいえ";
		public int dialogId_ = - 1;
		/// <summary>
		/// Stays -1 unless a choice is confirmed, so closing a dialog through soft label 3 reports
		/// -1.
		/// </summary>
		public int result_ = - 1;
		private int ZenkaiForm = - 1;
		
		public const int TITLE_HEIGHT = 16;
		private int ButtonFlag1 = - 1;
		private AppData apdat_;
		private Canvas canvas_;
		private FormManager formMan_;
		public int type_;
		private int scrollMaximum_;
		private int scrollValue_;
		public bool untilActiveHide_;
		private int select_;
		private int x_, y_;
		private int loopCounter_;
		private int frame_;
		private int frame2_;
		private const int PARA_TEXT_LIMIT_WIDTH = 32;
		private TextLayout textLay_;
		private int[][] menus_;
		private string[] selectButtons_;
		public int value1_;
		private string text_;
		private string[] textAry_;
		private int textIdx_;
		public int page_;
		private SubForm dialog_;
		private int saveState_;
		public int arg1_;
		public int arg2_;
		public int wait_;
		public long touchInvalidTime_ = 0;
		public int TSubMenuX = 0;
		public int TSubMenuY = 0;
		public int ItemStatusY;
		private int goodsLvUpCost;
		private int unitLvUpCost;
		private bool ButtonFlag = false;
		private bool ButtonFlag_ = false;
		private bool Button2Flag = false;
		private int TSmile = 0;
		private int index = 0;
		private int TAnime = 3;
		
		
		/// <summary>
		/// The CONFIG_ constants index the parallel arrays CONFIG_NAMES, CONFIG_VALUE_NAMES,
		/// CONFIG_VALUES, CONFIG_VALUE_REVERSE and CONFIG_VALUE_MAX. BGM and SE have no value names
		/// and a maximum of 6, while the other two have two named values.
		/// </summary>
		internal static readonly int CONFIG_QUALITY = 0;
		internal static readonly int CONFIG_SPEED = 1;
		internal static readonly int CONFIG_BGM = 2;
		internal static readonly int CONFIG_SE = 3;
		internal static readonly string[] CONFIG_NAMES = new string[]{"画面", "ｽﾋﾟｰﾄﾞ", "BGM", "効果音"};
		
		internal static readonly string[][] CONFIG_VALUE_NAMES = new string[][]{new string[]{"描画優先", "速度優先"}, new string[]{"高速", "普通"}, new string[0], new string[0]};
		internal static readonly int[] CONFIG_VALUES = new int[]{393216, 458752, 524288, 589824};
		
		internal static readonly bool[] CONFIG_VALUE_REVERSE = new bool[]{true, true, false, false};
		
		internal static readonly int[] CONFIG_VALUE_MAX = new int[]{2, 2, 6, 6};
		
		internal bool touchDragCamera_;
		
		internal bool touchBuildDrag_;
		
		internal int TDragOn;
		
		internal int TDragStart;
		private int[] GoodsUpVal_ = new int[3];
		internal bririlin.unity.m3d4.util3d.Vector3D touchCameraSpeed_ = new bririlin.unity.m3d4.util3d.Vector3D();
		internal bririlin.unity.m3d4.util3d.Vector3D touchCameraDecimal_ = new bririlin.unity.m3d4.util3d.Vector3D();
		internal bririlin.unity.util.FastVector touchCameraPoint_ = new bririlin.unity.util.FastVector();
		
		public static int fukiIndex_ = 1;
		public static int teemaInd = 0;
		public static int syogoInd = 0;
		
		/// <summary>
		/// Every constructor passes 4 to the base and sets untilActiveHide_, so _draw shows nothing
		/// until the first Update clears that flag.
		/// </summary>
		public SubForm():base(4)
		{
			
			untilActiveHide_ = true;
		}
		
		public SubForm(int type):base(4)
		{
			
			type_ = type;
			select_ = 0;
			
			untilActiveHide_ = true;
		}
		
		public SubForm(int type, int x, int y):base(4)
		{
			
			type_ = type;
			x_ = x;
			y_ = y;
			select_ = 0;
			
			untilActiveHide_ = true;
		}
		
		public override System.String ToString()
		{
			return "SubForm:" + type_;
		}
		
		/// <summary>
		/// An empty buttons string is replaced by a single localized default label, so
		/// selectButtons_ always has at least one entry and the modulo steps in Update never divide
		/// by zero.
		/// </summary>
		public void  InitDialog(System.String text, System.String buttons)
		{
			
			x_ = 0;
			y_ = 0;
			
			select_ = 0;
			
			text_ = text;
			if (StringEx.Length(buttons) == 0)
			{
				buttons = LT("了解");
			}
			selectButtons_ = StringUtil.Split(buttons, "\t");
		}
		
		public static SubForm MakeDialog(System.String text, System.String buttons)
		{
			SubForm form = new SubForm();
			form.type_ = TYPE_DIALOG;
			form.InitDialog(text, buttons);
			
			return form;
		}
		
		public static SubForm MakeDialog(System.String text)
		{
			SubForm form = SubForm.MakeDialog(text, "");
			
			return form;
		}
		
		/// <summary>
		/// defaultSelect is not range-checked. The save menu passes 1, which preselects the second
		/// of two buttons.
		/// </summary>
		public static SubForm MakeDialog(System.String text, System.String buttons, int defaultSelect)
		{
			SubForm form = SubForm.MakeDialog(text, buttons);
			form.select_ = defaultSelect;
			
			return form;
		}
		
		/// <summary>
		/// Reuses the two-button dialog and then changes type_. In Update, choosing the first
		/// button of this type also opens the site URL before popping.
		/// </summary>
		public static SubForm MakeNoMymenu(System.String text)
		{
			SubForm form = SubForm.MakeDialog(text, LT(BUTTONSTR_HAI_IIE));
			form.type_ = TYPE_NO_MYMENU;
			return form;
		}
		
		/// <summary>
		/// The form returns early from Update and does nothing but redraw until wait_ counts down
		/// to zero.
		/// </summary>
		public static SubForm MakeWait(int wait)
		{
			SubForm form = new SubForm(TYPE_WAIT);
			form.wait_ = wait;
			return form;
		}
		
		/// <summary>
		/// textAry_ keeps the tab-separated pieces, but the layout receives the whole unsplit text,
		/// laid out in a 172 by 60 area.
		/// </summary>
		public static SubForm MakeTalkForm(System.String text)
		{
			SubForm form = new SubForm();
			form.type_ = SubForm.TYPE_TALK;
			form.x_ = 0;
			form.y_ = 0;
			form.select_ = 0;
			form.textAry_ = StringUtil.Split(text, "\t");
			form.textIdx_ = 0;
			form.textLay_ = new TextLayout();
			form.textLay_.SetSize(172, 60);
			form.textLay_.SetSpeed(3000);
			
			form.textLay_.SetColor(Graphics.GetColorOfRGB(7, 7, 7));
			form.textLay_.SetLineSpace(4);
			form.textLay_.SetText(text);
			
			return form;
		}
		
		/// <summary>
		/// Must run before Draw or Update, because those dereference apdat_, canvas_ and formMan_.
		/// DecideKeyState is called here so that keys already held when the form opens are handled
		/// by the canvas before this form reads input.
		/// </summary>
		public override bool Init()
		{
			base.Init();
			
			apdat_ = AppData.GetInstance();
			canvas_ = bririlin.unity.ui.Canvas.GetInstance();
			formMan_ = FormManager.GetInstance();
			
			canvas_.DecideKeyState();
			frame_ = 0;
			
			if (type_ == SubForm.TYPE_MAIN_MENU)
			{
				
				
				menus_ = null;
				
				// AddMenu appends, so the call order sets the menu order.
				AddMenu(6, 1);
				AddMenu(0, 1);
				
				
				
			}
			else if (type_ == SubForm.TYPE_SAVE_MENU)
			{
				// Reads the soft-label indices from configData_ row 12.
				int nameEx = SubForm.configData_[type_][0];
				int nameExId = SubForm.configData_[type_][1];
				SetSoftLabel(AppData.softLabels_[nameEx], AppData.softLabels_[nameExId], null, null);
				
				AddMenu(7, 1);
				AddMenu(8, 1);
				AddMenu(9, 1);
			}
			else if (type_ == SubForm.TYPE_SAVE)
			{
				InitDialog(LT("ゲームセーブ中"), "");
			}
			// The shared T_Menu list has five entries, or six when UnitFlag is 1, in which case an
			// extra entry is inserted second.
			if (UnitFlag == 1)
			{
				System.String[] menu = new System.String[]{MyFormBase.LT("所属"), MyFormBase.LT("ﾕﾆｯﾄ"), MyFormBase.LT("ﾊﾞﾝﾄﾞ"), MyFormBase.LT("ｸﾞｯｽﾞ"), MyFormBase.LT("情報"), MyFormBase.LT("ｼｽﾃﾑ")};
				
				
				MyFormBase.T_Menu = menu;
			}
			else
			{
				System.String[] menu = new System.String[]{MyFormBase.LT("所属"), MyFormBase.LT("ﾊﾞﾝﾄﾞ"), MyFormBase.LT("ｸﾞｯｽﾞ"), MyFormBase.LT("情報"), MyFormBase.LT("ｼｽﾃﾑ")};
				MyFormBase.T_Menu = menu;
			}
			return true;
		}
		
		public override void  Draw(Graphics g)
		{
			base.Draw(g);
			
			int x = x_;
			int y = y_;
			
			if (formMan_.GetForm(0) == apdat_.frmGame_)
			{
				
				// Menu types get an offset of 3, all other types 13.
				y += SubForm.configData_[type_][2];
			}
			
			
			int height = 0;
			// On views larger than 240 by 240, the 240-wide layout is centred, with 12 extra
			// pixels subtracted vertically. For example, on a 480 by 320 view, x grows by 120 and
			// y by (320-252)/2 = 34. Menus shown over a form whose id is 2 are not shifted.
			if (view_.GetGameWidth() > 240 || view_.GetGameHeight() > 240)
			{
				
				errorFunc_ = 1015;
				FormBase prevForm = formMan_.GetForm(0);
				
				int prevFormId = prevForm.GetId();
				errorFunc_ = 1020;
				
				if (prevFormId == 2 && IsMenu())
				{
					height = 1;
				}
				else
				{
					height = 3;
					x += (view_.GetGameWidth() - 240) / 2;
					y += (view_.GetGameHeight() - 240 - 12) / 2;
				}
				errorFunc_ = 1030;
			}
			
			errorFunc_ = 1040;
			bool isAndroid3 = IApplication.GetProperty("Platform").IndexOf("Android 3") != - 1?true:false;
			
			bool bSidemodes = IApplication.GetCurrentApp().IsSide();
			
			// Outside Android 3, in side mode, shifts the menu types (offset 3) up by 3 pixels.
			if (!isAndroid3 && bSidemodes && SubForm.configData_[type_][2] == 3)
			{
				y -= 3;
			}
			
			errorFunc_ = 1070;
			FormBase curForm = formMan_.GetTopForm();
			
			errorFunc_ = 1080;
			g.SetOrigin(x, y);
			// The finally block restores the origin even if _draw throws. Within 500 ms of
			// touchInvalidTime_, the touch areas just registered are cleared, so taps are ignored
			// for that time.
			try
			{
				_draw(g);
			}
			finally
			{
				g.SetOrigin(0, 0);
				if (touchInvalidTime_ != 0)
				{
					if (JSystem.CurrentTimeMillis() - touchInvalidTime_ < 500)
					{
						
						surface.GameView.GetInstance().ClearTouchComponent();
					}
				}
			}
			
			return ;
		}
		
		private void  _draw(Graphics g)
		{
			if (untilActiveHide_ || wait_ > 0)
			{
				return ;
			}
			
			// A non-menu form draws only while it is on top, or while the top form has id 4 (the
			// id this class gives its base) and is a menu or has the same type_.
			if (IsMenu() == false)
			{
				if (apdat_.IsTopForm(this) == false)
				{
					FormBase topForm = formMan_.GetTopForm();
					
					if (topForm.GetId() != 4)
					{
						return ;
					}
					SubForm topSubForm = (SubForm) topForm;
					if (topSubForm.IsMenu() == false && topSubForm.type_ != type_)
					{
						return ;
					}
				}
			}
			
			Font oldFont = g.GetFont(null);
			MyFormBase.font_ = g.GetFont(null);
			
			// Buttons appear only after a save finishes (saveState_ 2), or at once for other
			// dialog types.
			if (type_ == SubForm.TYPE_DIALOG || type_ == SubForm.TYPE_SAVE || type_ == SubForm.TYPE_NO_MYMENU)
			{
				
				MyFormBase.DrawWindow(g, 200, 110, 0, LT("メッセージ"));
				DrawBox(g, 26, 90, 213, 148);
				TextLayout.Draw(g, text_, 26, 105, 187, 32, Graphics.GetColorOfRGB(6, 6, 6), 6, 34);
				
				if (type_ != SubForm.TYPE_SAVE || saveState_ == 2)
				{
					
					int selectButtonMaxWidth = 0;
					for (int i = 0; i < selectButtons_.Length; i++)
					{
						
						int width = oldFont.StringWidth(selectButtons_[i]);
						if (selectButtonMaxWidth < width)
						{
							selectButtonMaxWidth = width;
						}
					}
					selectButtonMaxWidth += 2;
					
					for (int i = 0; i < selectButtons_.Length; i++)
					{
						
						// Centres the buttons 65 pixels apart around x = 120. With two buttons,
						// 120 - 65/2 gives 88 (integer division), so the buttons sit at 88 and
						// 153.
						int stringX = 120 - (selectButtons_.Length - 1) * 65 / 2 + i * 65;
						
						if (i == select_)
						{
							
							g.SetColor(bririlin.unity.ui.Graphics.GetColorOfRGB(254, 255, 71));
							g.FillRect(stringX - selectButtonMaxWidth / 2 - 5, 154, selectButtonMaxWidth + 10, 14);
						}
						g.SetColor(bririlin.unity.ui.Graphics.GetColorOfRGB(7, 7, 7));
						g.DrawString(selectButtons_[i], stringX, 155, 2);
						// A single button gets a touch area with no rectangle. With several
						// buttons, each rectangle is tagged 131072 | i, which carries the button
						// index.
						if (selectButtons_.Length == 1)
						{
							GameView.AddTouch(2);
						}
						else 
						{
							GameView.AddTouch(g, 2, stringX - selectButtonMaxWidth / 2 - 5, 154, selectButtonMaxWidth + 10, 14, 131072 | i);
						}
					}
				}
			}
			else if (type_ == SubForm.TYPE_DEFAULT)
			{
				_draw2(g);
				
				_draw3(g);
				
				_draw4(g);
				
				_draw5(g);
				
				_draw6(g);
				
				_draw7(g);
				
				_draw8(g);
				
				_draw9(g);
				
				// Redraws every form once whenever ModeForm or MainMode changes. Setting
				// ModeFormZenkai to -1, as the debug keys in Update do, forces this redraw.
				if (MyFormBase.ModeFormZenkai != MyFormBase.ModeForm || MyFormBase.MainModeZenkai != MyFormBase.MainMode)
				{
					formMan_.DrawAllForms();
					MyFormBase.ModeFormZenkai = MyFormBase.ModeForm;
					MyFormBase.MainModeZenkai = MyFormBase.MainMode;
				}
			}
			else if (type_ == SubForm.TYPE_SAVE_MENU)
			{
				// Registers a 2000 by 2000 touch area at -1000 so that the whole screen is
				// covered.
				GameView.AddTouch(g, 4, - 1000, - 1000, 2000, 2000, 22);
				
				System.String[] menus = new System.String[]{MyFormBase.LT("続きから"), MyFormBase.LT("最初から"), MyFormBase.LT("削除する")};
				DrawMenu(g, menus, 150, 160, MyFormBase.StatusY);
			}
			else if (type_ == SubForm.TYPE_MAIN_MENU)
			{
				DrawMenu(g, 0);
			}
			else if (type_ == SubForm.TYPE_SYSTEM_MENU)
			{
				DrawMenu(g, 1);
			}
		}
		
		public override bool Finish()
		{
			return true;
		}
		
		public override bool Resume()
		{
			return true;
		}
		
		public override bool Update()
		{
			base.Update();
			
			// Cancels any drag on the game form while this form is being updated.
			apdat_.frmGame_.ResetDrag();
			
			untilActiveHide_ = false;
			
			// Counts down wait_ with a full redraw each frame, and falls through to the type logic
			// only on the frame where wait_ reaches 0. With wait_ = 3, the first two Updates
			// return early and the third goes on.
			if (wait_ > 0)
			{
				
				
				formMan_.DrawAllForms();
				
				
				wait_--;
				if (wait_ > 0)
				{
					return true;
				}
			}
			
			// Wraps to 0 at Int32.MaxValue instead of overflowing to a negative value.
			loopCounter_ = (loopCounter_ + 1) % System.Int32.MaxValue;
			
			apdat_.resCom_.seb[1].Frame();
			apdat_.resCom_.seb[2].Frame();
			
			if (type_ == SubForm.TYPE_DIALOG || type_ == SubForm.TYPE_NO_MYMENU)
			{
				
				if (canvas_.CheckKeyRepeat(Canvas.KEY_RIGHT))
				{
					// Left and right wrap around. With two buttons and select_ at 0, pressing left
					// gives (0 - 1 + 2) % 2 = 1.
					select_ = (select_ + 1) % selectButtons_.Length;
				}
				else if (canvas_.CheckKeyRepeat(Canvas.KEY_LEFT))
				{
					select_ = (select_ - 1 + selectButtons_.Length) % selectButtons_.Length;
				}
				else if (canvas_.CheckKeyPulse(Canvas.KEY_A))
				{
					
					result_ = select_;
					
					if (type_ == SubForm.TYPE_NO_MYMENU && result_ == 0)
					{
						Canvas.OpenBrowser(GameDefines.URL_SITE);
					}
					
					
					return Pop();
				}
				else if (apdat_.IsPushSoftLabel(3))
				{
					
					return Pop();
				}
			}
			else if (type_ == SubForm.TYPE_SAVE_MENU)
			{
				
				
				formMan_.DrawAllForms();
				
				// After a confirmation dialog pushed below returns, choosing its first button
				// closes this menu and keeps result_ at 1 or 2 for the caller. Any other answer
				// drops the dialog so that the menu stays open.
				if (dialog_ != null)
				{
					if (dialog_.result_ == 0)
					{
						return Pop();
					}
					dialog_ = null;
					
				}
				
				if (canvas_.CheckKeyRepeat(Canvas.KEY_UP))
				{
					// StatusY is the shared cursor for the three entries and wraps within 0 to 2.
					MyFormBase.StatusY--;
					if (MyFormBase.StatusY < 0)
					{
						MyFormBase.StatusY = 2;
					}
				}
				
				if (canvas_.CheckKeyRepeat(Canvas.KEY_DOWN))
				{
					MyFormBase.StatusY++;
					if (MyFormBase.StatusY > 2)
					{
						MyFormBase.StatusY = 0;
					}
				}
				
				
				if (canvas_.CheckKeyPulse(Canvas.KEY_B))
				{
					result_ = - 1;
					return Pop();
				}
				else if (canvas_.CheckKeyPulse(Canvas.KEY_A))
				{
					if (MyFormBase.StatusY == 0)
					{
						result_ = 0;
						return Pop();
					}
					else if (MyFormBase.StatusY == 1)
					{
						result_ = 1;
						
						// Overwrite and delete both ask for confirmation, with the second button
						// preselected.
						dialog_ = SubForm.MakeDialog(MyFormBase.LT("今のセーブデータに\n上書きされます"), BUTTONSTR_HAI_IIE, 1);
						return Push(dialog_);
					}
					else if (MyFormBase.StatusY == 2)
					{
						result_ = 2;
						
						dialog_ = SubForm.MakeDialog(MyFormBase.LT("今のセーブデータは\n消えてしまいます"), BUTTONSTR_HAI_IIE, 1);
						return Push(dialog_);
					}
				}
				
				// Returns here so that the shared tail of Update is skipped for this type.
				return true;
			}
			else if (type_ == SubForm.TYPE_DEFAULT)
			{
				
				
				if (MyFormBase.ModeForm != 91)
				{
					apdat_.PlayBgm(MyFormBase.SoundBGM);
				}
				
				
				int num = 0;
				if (canvas_.CheckKeyState(Canvas.KEY_UP))
				{
					num++;
				}
				if (canvas_.CheckKeyState(Canvas.KEY_DOWN))
				{
					num++;
				}
				if (canvas_.CheckKeyState(Canvas.KEY_LEFT))
				{
					num++;
				}
				if (canvas_.CheckKeyState(Canvas.KEY_RIGHT))
				{
					num++;
				}
				// When more than one arrow key is held, the key buffer is cleared, except in
				// ModeForm 16.
				if (num > 1 && MyFormBase.ModeForm != 16)
				{
					
					
					canvas_.ClearKeyBuffer();
				}
				
				Update1();
				Update2();
				Update3();
				Update4();
				Update5();
				Update6();
				
				GameForm.SoftKeyChange();
				SetSoftLabel(MyFormBase.SoftLabelTemp1, MyFormBase.SoftLabelTemp2, null, null);
				
				canvas_.UpdateSoftLabel();
				
				int mainLoopCanntTimes = 1;
				// In debug builds, holding key state 16 runs the main loop 20 times per frame, and
				// key state 1024 runs it 60 times. Adding key 32 raises either count to 400. The
				// 1024 check comes later, so it wins when both are held.
				if (Config.DEBUG && canvas_.CheckKeyState(16))
				{
					
					
					MyFormBase.ModeFormZenkai = - 1;
					mainLoopCanntTimes = 20;
					if (canvas_.CheckKeyState(32))
					{
						mainLoopCanntTimes = 400;
					}
				}
				if (Config.DEBUG && canvas_.CheckKeyState(1024))
				{
					
					
					MyFormBase.ModeFormZenkai = - 1;
					mainLoopCanntTimes = 60;
					if (canvas_.CheckKeyState(32))
					{
						mainLoopCanntTimes = 400;
					}
				}
				
				for (int i = 0; i < mainLoopCanntTimes; i++)
				{
					
					MainProcess();
				}
				
				if (ZenkaiForm != MyFormBase.ModeForm)
				{
					formMan_.DrawAllForms();
					ZenkaiForm = MyFormBase.ModeForm;
				}
				
				// The default screen closes itself once both ModeForm and ModeMenu are 0, and
				// clears the shared soft-label texts first.
				if (MyFormBase.ModeForm == 0 && MyFormBase.ModeMenu == 0)
				{
					MyFormBase.SoftLabelTemp1 = "";
					MyFormBase.SoftLabelTemp2 = "";
					Pop();
				}
			}
			else if (type_ == SubForm.TYPE_SAVE)
			{
				// Waits one frame in state 0 so that the in-progress message is drawn before
				// SaveGame blocks. State 2 shows the outcome and waits for soft label 3 or the A
				// key.
				if (saveState_ == 0)
				{
					
					saveState_ = 1;
				}
				else if (saveState_ == 1)
				{
					
					try
					{
						
						apdat_.SaveGame();
						
						text_ = LT("ゲームセーブ完了");
					}
					catch (System.Exception ex)
					{
						
						if (Config.PRINT)
						{
							Log.Info(ex);
						}
						
						// Any exception from SaveGame is caught here, so a failed save still
						// reaches state 2 and can be dismissed.
						text_ = LT("セーブに失敗しました<0>", "");
					}
					
					saveState_ = 2;
				}
				else if (saveState_ == 2 && apdat_.IsPushSoftLabel(3, Canvas.KEY_A))
				{
					return Pop();
				}
			}
			else if (type_ == SubForm.TYPE_WAIT)
			{
				// value1_ counts frames. A starting value of 0 or less pops on the first pass.
				value1_--;
				if (value1_ <= 0)
				{
					return Pop();
				}
			}
			
			return true;
		}
		
		public static int GetBoxFooterY(int boxBottom)
		{
			// Places a footer 4 pixels below a box. A bottom of 148 gives 152.
			return boxBottom + 4;
		}
		
		/// <summary>
		/// Grows menus_ by one entry per call, copying the old array each time. Each entry is
		/// {menuId, state}, and a null menus_ starts out empty.
		/// </summary>
		private void  AddMenu(int menuId, int state)
		{
			if (menus_ == null)
			{
				menus_ = new int[0][];
			}
			
			int[][] tmp = new int[menus_.Length + 1][];
			if (menus_.Length > 0)
			{
				
				JSystem.Arraycopy(menus_, 0, tmp, 0, menus_.Length);
			}
			tmp[tmp.Length - 1] = new int[]{menuId, state};
			
			menus_ = tmp;
		}
		
		private void  DrawMenu(Graphics g, int type)
		{
			
		}
		
		private int[] FrameMenu()
		{
			return null;
		}
		
		public bool IsMenu()
		{
			// Reads column 3 of this type's configData_ row, so only types 3 and 4 count as menus.
			return SubForm.configData_[type_][3] == 1;
		}
		
		public override bool CheckMainWindow()
		{
			return false;
		}
	}
}
