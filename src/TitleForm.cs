/*
 * Runs the title screen as a form whose methods the form manager calls: Init loads the title
 * resources, applies the saved volume settings, starts the music and enters the menu state. Update
 * runs once per frame. In the menu state it moves a crowd of background figures and one walking
 * figure, and it handles the cursor. From the menu it moves to a save-slot state, where the player
 * picks a slot and a data type, then continues or starts a game. Draw paints whichever state is
 * current. Cursor, timers and figures live in static MyFormBase fields, and
 * GetTouchValue/SetTouchValue map touch regions onto the same selection values.
 */
using bririlin.unity.form;
using bririlin.unity.ui;
using bririlin.unity.util;
using bririlin.unity.surface;
using bririlin.common.cfg;

namespace form
{
	public class TitleForm : MyFormBase
	{
		private const int RESTITLE_SEB_BG = 0;
		private const int RESTITLE_SEB_TITLE = 1;
		private const int RESTITLE_SEB_CURSOR = 2;
		private const int RESTITLE_SEB_MENU = 3;

		/// <summary>
		/// Set to a different number at each stage of Init, Update and Draw, so its value shows the
		/// last stage that was reached.
		/// </summary>
		public static int errorFunc_ = 0;
		/// <summary>
		/// One row per state number, read by ChangeState; each pair indexes
		/// main.AppData.softLabels_ for the two soft-key labels.
		/// </summary>
		private static readonly int[][] softLabels_ = new int[][]
		{
			new int[] {11, 0},
			new int[] {0, 3},
			new int[] {0, 3},
		};
		private const int STATE_MENU = 0;
		private const int STATE_NEWGAME = 1;
		private const int STATE_SAVESLOT = 2;
		private const int STATE_CHARA = 3;
		private const int MENU_START = 0;
		private const int MENU_CONTINUE = 1;
		private const int MENU_RANKING = 2;
		private const int MENU_END = 3;
		private main.AppData apdat_;
		private bririlin.unity.ui.Canvas canvas_;
		private FormManager formMan_;
		private bririlin.unity.ui.ResourceManager resTitle_;
		/// <summary>
		/// Current state, always set through ChangeState so that the soft labels follow it.
		/// </summary>
		private int state_;
		private int focusAnime;
		private int selMenu_;
		/// <summary>
		/// 0 selects the suspend data and 1 the save data; the system save keeps them at ints[8 +
		/// slot] and ints[6 + slot], with -1 marking an empty entry.
		/// </summary>
		private int selectSaveType_;
		private int loopCounter_;
		private bririlin.unity.ui.TextLayout textLay_;
		/// <summary>
		/// Non-null while a slot dialog is pushed; Update reads its result_ on a later frame and
		/// then clears it.
		/// </summary>
		private SubForm dialog_;
		private int titleY_;
		private int titleFrame_;
		private int sunY_;
		/// <summary>
		/// Static slot index, 0 or 1, shared with other code; Init seeds it from sysSave_.ints[10].
		/// </summary>
		public static int selectSave_;
		public string newGameName_;
		public int newGameSelect_;
		public int newGameFrame1_;
		public int newGameFrame2_;
		internal int frame_;
		internal int TBGM = 3;

		public TitleForm() : base(1)
		{
		}

		public override string ToString()
		{
			return ("TitleForm:" + state_);
		}

		public override bool Init()
		{
			errorFunc_ = 1000;
			base.Init();
			apdat_ = main.AppData.GetInstance();
			canvas_ = bririlin.unity.ui.Canvas.GetInstance();
			formMan_ = FormManager.GetInstance();
			canvas_.SetBackground(bririlin.unity.ui.Graphics.GetColorOfRGB(255, 255, 255));
			canvas_.DecideKeyState();
			// The resource manager is built empty and then filled from title.dat; Finish disposes
			// it.
			resTitle_ = new bririlin.unity.ui.ResourceManager(null, null, null, null, null, null, null);
			resTitle_.Load(bririlin.unity.io.Storage.Read(3, false, "title.dat"), 3);
			newGameName_ = MyFormBase.LT("テスト");
			ChangeState(0);
			titleY_ = -120;
			sunY_ = 220;
			selMenu_ = 0;
			selectSave_ = 0;
			// The zero written on the line above is overwritten at once by the remembered slot.
			selectSave_ = apdat_.sysSave_.ints[10];
			// Starts on save data rather than suspend data, since the suspend entry may be empty.
			selectSaveType_ = 1;
			MyFormBase.ModeForm = 0;
			MyFormBase.MainMode = 5;
			bririlin.unity.ui.SoundPlayer spr = bririlin.unity.ui.SoundPlayer.GetInstance();
			// Each saved volume step is scaled by 51, so step 5 gives 255, and step 0 also mutes
			// that channel.
			spr.SetVolume(0, apdat_.sysSave_.ints[2] * 51);
			spr.SetMute(0, apdat_.sysSave_.ints[2] == 0);
			spr.SetVolume(1, apdat_.sysSave_.ints[3] * 51);
			spr.SetMute(1, apdat_.sysSave_.ints[3] == 0);
			apdat_.PlayBgm(TBGM);
			titleFrame_ = 0;
			// The width is cast to long so the product cannot overflow int on large screens.
			canvas_.SetLinearFilterEnable((app_.GetWidth() * (long)app_.GetHeight() <= 409920));
			return true;
		}

		/// <summary>
		/// Resumes the selected slot if its entry is not -1; for example slot 1 with type 1 checks
		/// ints[7]. On success the form switches to the game form; any exception clears save_ and
		/// shows a load-failure dialog instead.
		/// </summary>
		private void ContinueGame()
		{
			if (apdat_.sysSave_.ints[(selectSaveType_ == 0 ? 8 : 6) + selectSave_] != -1)
			{
				try
				{
					canvas_.SetSoftLabel(string.Empty, string.Empty, null, null);
					canvas_.UpdateSoftLabel();
					// The second argument tells LoadGame whether the suspend data (type 0) is
					// being loaded.
					apdat_.LoadGame(selectSave_, selectSaveType_ == 0);
					CallHikkosi(MyFormBase.KaishaOffice, 0);

					MyFormBase.ModeForm = 0;
					MyFormBase.MainMode = 0;
					MyFormBase.SaveNowLoad = 0;
					MyFormBase.ObjecRefresh = 1;
					main.AppData.versionVisible_ = false;
					// The form changes only after the static mode flags above are reset, so the
					// game form starts from mode 0.
					formMan_.ChangeCurrentForm(apdat_.frmGame_, false);
					java.lang.JSystem.Gc();
				}
				catch (System.Exception e)
				{
					apdat_.save_ = null;
					if (Config.PRINT)
					{
						Log.Info(e);
					}
					formMan_.Push(SubForm.MakeDialog(MyFormBase.LT("ロードに失敗しました")));
				}
			}
			else
			{
				formMan_.Push(SubForm.MakeDialog(MyFormBase.LT("セーブデータがありません")));
			}
		}

		/// <summary>
		/// Opens a name panel for the office name and starts the game only from its callback. The
		/// try covers building and showing the panel.
		/// </summary>
		private void NewGame()
		{
			main.AppData.versionVisible_ = false;
			try
			{
				MyFormBase.PanelMode = 1;
				MyFormBase.OfficeName = MyFormBase.LT("ほがらか事務所");
				dalviren.panel.MainPanel panel = new dalviren.panel.MainPanel(MyFormBase.LT("事務所名"), MyFormBase.OfficeName, 14);
				// A null name ends the callback without starting a game. A name that contains a
				// banned word shows a message and also returns, so the player can try again.
				panel.Show(canvas_, delegate (string name) {
					MyFormBase.ModeFormZenkai = -1;
					formMan_.DrawAllForms();
					MyFormBase.PanelMode = 0;
					if (name == null)
					{
						return;
					}
					data.StreamingData sData = data.StreamingData.GetInstance();
					if (sData.CheckIfHaveBanWord(name))
					{
						Push("不可使用禁用词，请重试");
						return;
					}
					MyFormBase.OfficeName = name;
					CallHikkosi(MyFormBase.KaishaOffice, 0);
					SoundPlay(0, -1);
					MyFormBase.MainMode = 0;
					MyFormBase.ModeForm = 0;
					// NewGame is called with an empty name before the form change and again with
					// newGameName_ after it; this order is kept as written.
					apdat_.NewGame(string.Empty);
					formMan_.ChangeCurrentForm(apdat_.frmGame_, false);
					apdat_.NewGame(newGameName_);
				});
			}
			catch (System.Exception e)
			{
				apdat_.save_ = null;
				if (Config.PRINT)
				{
					Log.Info(e);
				}
				apdat_.save_ = null;
				Push(SubForm.MakeDialog(MyFormBase.LT("ゲーム開始に失敗しました")));
			}
		}

		/**
          * 処理実行して状態を返す。
          * @access public
          * @return boolean 画面の再描画が必要ならtrueを返す。
          */
		public override bool Update()
		{
			base.Update();

			if (state_ == STATE_MENU)
			{
				int ui;
				if (MyFormBase.ModeForm == 0)
				{
					// TitleTime counts only the frames spent in mode 0, so the animations pause
					// while a sub form is up.
					MyFormBase.TitleTime++;
					// On the first counted frame the 48 background figures are laid out once.
					if (MyFormBase.TitleTime == 1)
					{
						int[] surori = {0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15, 16, 17, 18, 19, 21,
							0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15, 16, 17, 18, 19, 21,
							0, 1, 2, 3, 4, 20};
						// Each pass fills one figure in each of eight groups at offsets 0, 6, …,
						// 42. Even groups stand on the left with frame 0 and odd groups on the
						// right with frame 1; rows drop 10 pixels per pair of groups. For example
						// index 8 (group 6, ui 2) gets x = 142 + 36 = 178 and y = 210.
						for (ui = 0; ui < 6; ui++)
						{
							MyFormBase.HumanDexX[0 + ui] = -8 + 18 * ui;
							MyFormBase.HumanDexY[0 + ui] = 210;
							MyFormBase.HumanDexAnime[0 + ui] = 0;
							MyFormBase.HumanDexGraph[0 + ui] = surori[0 + ui];
							MyFormBase.HumanDexX[6 + ui] = 142 + 18 * ui;
							MyFormBase.HumanDexY[6 + ui] = 210;
							MyFormBase.HumanDexAnime[6 + ui] = 1;
							MyFormBase.HumanDexGraph[6 + ui] = surori[6 + ui];
							MyFormBase.HumanDexX[12 + ui] = -8 + 18 * ui + 8;
							MyFormBase.HumanDexY[12 + ui] = 220;
							MyFormBase.HumanDexAnime[12 + ui] = 0;
							MyFormBase.HumanDexGraph[12 + ui] = surori[12 + ui];
							MyFormBase.HumanDexX[18 + ui] = 142 + 18 * ui - 8;
							MyFormBase.HumanDexY[18 + ui] = 220;
							MyFormBase.HumanDexAnime[18 + ui] = 1;
							MyFormBase.HumanDexGraph[18 + ui] = surori[18 + ui];
							MyFormBase.HumanDexX[24 + ui] = -8 + 18 * ui + 8;
							MyFormBase.HumanDexY[24 + ui] = 230;
							MyFormBase.HumanDexAnime[24 + ui] = 0;
							MyFormBase.HumanDexGraph[24 + ui] = surori[24 + ui];
							MyFormBase.HumanDexX[30 + ui] = 142 + 18 * ui - 8;
							MyFormBase.HumanDexY[30 + ui] = 230;
							MyFormBase.HumanDexAnime[30 + ui] = 1;
							MyFormBase.HumanDexGraph[30 + ui] = surori[30 + ui];
							MyFormBase.HumanDexX[36 + ui] = -8 + 18 * ui + 8;
							MyFormBase.HumanDexY[36 + ui] = 240;
							MyFormBase.HumanDexAnime[36 + ui] = 0;
							MyFormBase.HumanDexGraph[36 + ui] = surori[36 + ui];
							MyFormBase.HumanDexX[42 + ui] = 142 + 18 * ui - 8;
							MyFormBase.HumanDexY[42 + ui] = 240;
							MyFormBase.HumanDexAnime[42 + ui] = 1;
							MyFormBase.HumanDexGraph[42 + ui] = surori[42 + ui];

						}
					}
					/* 生きてる人間(おともだち)アニメ */
					int livehumc = 0;
					if (MyFormBase.ModeForm == 0)
					{
						// The walker cycles through three modes. Mode 0 walks in, mode 1 stands
						// and smokes, and mode 2 walks off. Each mode change resets the timer to
						// 0.
						MyFormBase.LiveHumanTime[livehumc]++;
					}
					/* 基本状態 */
					if (MyFormBase.LiveHumanMode[livehumc] == 0)
					{
						// At the start of mode 0 a new look is chosen from the 21 entries and the
						// walker is placed at (160, 163).
						if (MyFormBase.LiveHumanTime[livehumc] == 1)
						{
							int[] majozin = new int[] { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15, 16, 17, 18, 19, 20 };
							MyFormBase.LiveHumanZyumin[livehumc] = majozin[MyFormBase.Rndm(majozin.Length)];
							MyFormBase.LiveHumanSmile[livehumc] = 0;
							MyFormBase.LiveHumanX[livehumc] = 160;
							MyFormBase.LiveHumanY[livehumc] = 163;
						}
						// Moves one pixel left per frame and one pixel down every fourth frame, so
						// it reaches x 112 after 48 frames.
						MyFormBase.LiveHumanX[livehumc]--;
						if (MyFormBase.LiveHumanTime[livehumc] % 4 == 0)
						{
							MyFormBase.LiveHumanY[livehumc]++;
						}
						if (MyFormBase.LiveHumanX[livehumc] <= 112)
						{
							MyFormBase.LiveHumanMode[livehumc] = 1;
							MyFormBase.LiveHumanTime[livehumc] = 0;
						}
						MyFormBase.LiveHumanAnime[livehumc] = (6 + MyFormBase.WalkAnime[MyFormBase.LiveHumanTime[livehumc] / 4 % 4]);
					}
					/* 立ち止まり状態 */
					if (MyFormBase.LiveHumanMode[livehumc] == 1)
					{
						/* 立ち止まってる状態 */
						if (MyFormBase.LiveHumanTime[livehumc] < 10)
						{
							MyFormBase.LiveHumanAnime[livehumc] = 6;
						}
						/* タバコ取り出す状態 */
						else if (MyFormBase.LiveHumanTime[livehumc] < 20)
						{
							MyFormBase.LiveHumanAnime[livehumc] = 17;
						}
						/* タバコ吸う状態 */
						else if (MyFormBase.LiveHumanTime[livehumc] < 100)
						{
							// Four notes are emitted, at frames 20, 40, 60 and 80. With Rndm(2)=1
							// and Rndm(3)=2 the horizontal term is -10 + 30 - 2 + 4 = 22.
							if (MyFormBase.LiveHumanTime[livehumc] == 20 ||
								MyFormBase.LiveHumanTime[livehumc] == 40 ||
								MyFormBase.LiveHumanTime[livehumc] == 60 ||
								MyFormBase.LiveHumanTime[livehumc] == 80)
							{
								MyFormBase.AddOnpu(MyFormBase.LiveHumanX[livehumc] + 4, MyFormBase.LiveHumanY[livehumc] - 10, -10 + 30 * MyFormBase.Rndm(2) - 2 + MyFormBase.Rndm(3) * 2, -30, MyFormBase.Rndm(4), 25);
							}
							// During frames 20 to 99 the frame changes every 10 ticks through 12,
							// 13, 22 and 23.
							if (MyFormBase.LiveHumanTime[livehumc] / 10 % 4 == 0)
							{
								MyFormBase.LiveHumanAnime[livehumc] = 12;
							}
							else if (MyFormBase.LiveHumanTime[livehumc] / 10 % 4 == 1)
							{
								MyFormBase.LiveHumanAnime[livehumc] = 13;
							}
							else if (MyFormBase.LiveHumanTime[livehumc] / 10 % 4 == 2)
							{
								MyFormBase.LiveHumanAnime[livehumc] = 22;
							}
							else if (MyFormBase.LiveHumanTime[livehumc] / 10 % 4 == 3)
							{
								MyFormBase.LiveHumanAnime[livehumc] = 23;
							}
						}
						/* 満足状態 */
						else
						{
							MyFormBase.LiveHumanAnime[livehumc] = 6;
							MyFormBase.LiveHumanSmile[livehumc] = 2;
						}
						// Frames 100 to 119 show the content pose; at 120 the walker leaves.
						if (MyFormBase.LiveHumanTime[livehumc] >= 120)
						{
							MyFormBase.LiveHumanMode[livehumc] = 2;
							MyFormBase.LiveHumanTime[livehumc] = 0;
						}
					}
					/* 立ち去る状態 */
					if (MyFormBase.LiveHumanMode[livehumc] == 2)
					{
						MyFormBase.LiveHumanX[livehumc]--;
						if (MyFormBase.LiveHumanTime[livehumc] % 4 == 0)
						{
							MyFormBase.LiveHumanY[livehumc]--;
						}
						// The walker turns back into mode 0 at x 70, and the next frame picks a
						// new look and restarts at x 160.
						if (MyFormBase.LiveHumanX[livehumc] <= 70)
						{
							MyFormBase.LiveHumanMode[livehumc] = 0;
							MyFormBase.LiveHumanTime[livehumc] = 0;
						}
						MyFormBase.LiveHumanAnime[livehumc] = (9 + MyFormBase.WalkAnime[MyFormBase.LiveHumanTime[livehumc] / 4 % 4]);
					}
				}
				int surorinum;
				for (surorinum = 0; surorinum < 48; surorinum++)
				{
					// Its length of 16 bounds each figure's look-around timer; Draw indexes a copy
					// of the same table with that timer.
					int[] dedel = new int[] { 0, 1, 1, 1, 1, 2, 2, 2, 2, 2, 2, 1, 1, 1, 1, 0 };
					if (MyFormBase.ModeForm == 0)
					{
						if (MyFormBase.HumanDexTime[surorinum] == 0)
						{
							// A look-around starts when Rndm returns 0. The range shrinks from 120
							// to 8 while the walker takes out its cigarette (mode 1, frames 10 to
							// 19), so the crowd turns far more often.
							int dedeprob = 120;
							if (MyFormBase.LiveHumanMode[0] == 1 && MyFormBase.LiveHumanTime[0] >= 10 && MyFormBase.LiveHumanTime[0] < 20)
							{
								/* なんでもタバコを吸ってそちらをみる */
								dedeprob = 8;
							}
							if (MyFormBase.Rndm(dedeprob) == 0)
							{
								MyFormBase.HumanDexTime[surorinum] = 1;
							}
						}
						if (MyFormBase.HumanDexTime[surorinum] > 0)
						{
							MyFormBase.HumanDexTime[surorinum]++;
							// On the first counted tick the frame moves up by 2, which makes Draw
							// use the wider sprite for that figure.
							if (MyFormBase.HumanDexTime[surorinum] == 2)
							{
								MyFormBase.HumanDexAnime[surorinum] = (MyFormBase.HumanDexAnime[surorinum] + 2);
							}
						}
					}
					// Checked after the increment, so the timer returns to 0 on the frame it hits
					// 16 and Draw never indexes past 15. The -2 restores the frame that +2
					// shifted.
					if (MyFormBase.HumanDexTime[surorinum] >= dedel.Length)
					{
						MyFormBase.HumanDexTime[surorinum] = 0;
						MyFormBase.HumanDexAnime[surorinum] = (MyFormBase.HumanDexAnime[surorinum] - 2);
					}
				}

				if (MyFormBase.ModeForm == 0)
				{
					/* 上ボタン */
					if (canvas_.CheckKeyRepeat(Canvas.KEY_UP))
					{
						MyFormBase.StatusY--;
					}
					/* 下ボタン */
					if (canvas_.CheckKeyRepeat(Canvas.KEY_DOWN))
					{
						MyFormBase.StatusY++;
					}

					// The A press is handled before the wrap below, so a press on the same frame
					// as a move past either end sees the unwrapped value, and no branch matches.
					if (canvas_.CheckKeyPulse(Canvas.KEY_A))
					{
						if (MyFormBase.StatusY == 0)
						{
							ChangeState(STATE_SAVESLOT);
						}
						else if (MyFormBase.StatusY == 3)
						{
							ContinueGame();
						}
						else if (MyFormBase.StatusY == 1)
						{
							// In the trial build the second item opens the store page for the
							// package name minus its last character; otherwise it enters mode 91
							// with the event image and a reset cursor.
							if (Config.TRIAL_VERSION)
							{
								string s = IApplication.GetCurrentApp().GetPackageName();
								s = java.lang.StringEx.SubstringJ(s, 0, java.lang.StringEx.Length(s) - 1);
								Canvas.OpenBrowser("market://details?id=" + s);
							}
							else
							{
								MyFormBase.imgEvent = apdat_.resEvent_.img[0];
								MyFormBase.ModeForm = 91;
								MyFormBase.StatusX = 0;
								MyFormBase.StatusY = 0;
							}
						}
					}
					if (canvas_.CheckKeyPulse(Canvas.Key.Option))
					{
						Canvas.OpenBrowser(GameDefines.URL_SITE);
					}
					/* 選択限度調整 */
					if (MyFormBase.StatusY < 0)
					{
						MyFormBase.StatusY = 1;
					}
					if (MyFormBase.StatusY > 1)
					{
						MyFormBase.StatusY = 0;
					}
					MyFormBase.KeyPress = 0;
				}
				MyFormBase.OnpuAnime();
			}
			else if (state_ == STATE_SAVESLOT)
			{
				errorFunc_ = 4400;
				apdat_.resCom_.seb[1].Frame();
				/* ←ボタン */
				if (canvas_.CheckKeyRepeat(Canvas.KEY_LEFT))
				{
					// Adding 2 before the modulo keeps the value non-negative, so with two slots 0
					// steps to 1 and 1 steps to 0.
					selectSave_ = ((selectSave_ - 1 + 2) % 2);
				}
				/* →ボタン */
				if (canvas_.CheckKeyRepeat(Canvas.KEY_RIGHT))
				{
					selectSave_ = ((selectSave_ + 1 + 2) % 2);
				}
				/* ↑ボタン */
				if (canvas_.CheckKeyRepeat(Canvas.KEY_UP))
				{
					selectSaveType_ = ((selectSaveType_ - 1 + 2) % 2);
				}
				/* ↓ボタン */
				if (canvas_.CheckKeyRepeat(Canvas.KEY_DOWN))
				{
					selectSaveType_ = ((selectSaveType_ + 1 + 2) % 2);
				}
				// The suspend type cannot stay selected while its entry for this slot is empty.
				if (selectSaveType_ == 0 && apdat_.sysSave_.ints[8 + selectSave_] == -1)
				{
					selectSaveType_ = 1;
				}
				errorFunc_ = 4450;
				// A dialog result of 0 continues, 1 starts a new game in this slot, and 2 marks
				// the entry empty and saves the system data, ignoring a failed save. Any result
				// clears dialog_.
				if (dialog_ != null)
				{
					bririlin.unity.util.Log.Info("ダイアログ処理 " + dialog_.result_);
					if (dialog_.result_ == 0)
					{
						ContinueGame();
					}
					else if (dialog_.result_ == 1)
					{
						NewGame();
						main.AppData.currentSaveSlot_ = selectSave_;
					}
					else if (dialog_.result_ == 2)
					{
						apdat_.sysSave_.ints[(selectSaveType_ == 0 ? 8 : 6) + selectSave_] = -1;
						try
						{
							apdat_.SaveSystem();
						}
						catch (System.Exception)
						{
						}
					}
					dialog_ = null;
					return false;
				}
				else
				{
					errorFunc_ = 4500;
					if (canvas_.CheckKeyPulse(Canvas.KEY_A))
					{
						// An occupied suspend entry resumes at once. Occupied save data opens a
						// dialog, placed at y 97 + 47 = 144 for type 1, that carries the slot in
						// value1_. An empty entry starts a new game.
						if (apdat_.sysSave_.ints[(selectSaveType_ == 0 ? 8 : 6) + selectSave_] != -1)
						{
							if (selectSaveType_ == 0)
							{
								ContinueGame();
								return true;
							}
							else
							{
								dialog_ = new SubForm(12, 136, 97 + selectSaveType_ * 47);
								dialog_.value1_ = selectSave_;
								return Push(dialog_);
							}
						}
						else
						{
							NewGame();
							main.AppData.currentSaveSlot_ = selectSave_;
							return false;
						}
					}
					if (apdat_.IsPushSoftLabel(3))
					{
						ChangeState(STATE_MENU);
					}
				}
				errorFunc_ = 4800;
			}
			// SoftKeyChange fills the temp labels. The canvas labels are reset and redrawn only
			// when a temp label differs from the current one.
			GameForm.SoftKeyChange();
			if (MyFormBase.SoftLabelTemp1.Equals(MyFormBase.SoftLabel1) && MyFormBase.SoftLabelTemp2.Equals(MyFormBase.SoftLabel2))
			{
			}
			else
			{
				SetSoftLabel(MyFormBase.SoftLabelTemp1, MyFormBase.SoftLabelTemp2, null, null);
				canvas_.UpdateSoftLabel();
			}
			MyFormBase.SoftLabel1 = MyFormBase.SoftLabelTemp1;
			MyFormBase.SoftLabel2 = MyFormBase.SoftLabelTemp2;
			// Any mode other than 0 hands the frame to a pushed SubForm(9) and blanks the temp
			// labels, which the next call copies into the current labels.
			if (MyFormBase.ModeForm != 0)
			{
				MyFormBase.SoftLabelTemp1 = " ";
				MyFormBase.SoftLabelTemp2 = " ";
				return Push(new SubForm(9));
			}
			return true;
		}

		/**
		  * 描画処理。
		  * @access public
		  * @param g Canvasのグラフィックスオブジェクト。
		  */
		public void SmartBeginPaint(bririlin.unity.ui.Graphics g)
		{
			g.SetColor(0, 0, 0);
			// Clears the whole game area to black before anything else is drawn.
			g.FillRect(0f, 0f, view_.GetGameWidth(), view_.GetGameHeight());
			g.SetOrigin(0, 0);
		}

		public override void Draw(bririlin.unity.ui.Graphics g)
		{
			base.Draw(g);
			SmartBeginPaint(g);
			int ui;
			int up;
			string text = string.Empty;
			MyFormBase.font_ = g.GetFont(null);
			g.SetColor(20, 166, 255);
			g.FillRect(0, 240 - view_.GetGameHeight(), 240, view_.GetGameHeight());
			// h anchors the 400-pixel-tall title image to the bottom edge of the view.
			int h = view_.GetGameHeight() - 400;
			g.DrawImage(MyFormBase.imgTitle[0], 0, h, 0, 0, 240, 400);
			// el2 is a 10-step rise and fall from 0 to 4 and back. Each of the five images starts
			// at its own phase in pos and advances every 6 frames. For example TitleTime 30 gives
			// 5, so pos[1] = 3 reads el2[8] = 1.
			int[] el2 = new int[] { 0, 1, 2, 3, 4, 4, 3, 2, 1, 0 };
			int[] pos = new int[] { 0, 3, 7, 2, 5 };
			int[] posY = new int[5];
			for (int j = 0; j < pos.Length; j++)
			{
				posY[j] = el2[(MyFormBase.TitleTime / 6 + pos[j]) % 10];
			}
			g.DrawImage(MyFormBase.imgTitle[4], 200, 180 + h + posY[0], 0, 0, 29, 66);
			g.DrawImage(MyFormBase.imgTitle[4], 160, 210 + h + posY[1], 29, 0, 29, 66);
			g.DrawImage(MyFormBase.imgTitle[4], 120, 190 + h + posY[2], 58, 0, 16, 48);
			g.DrawImage(MyFormBase.imgTitle[4], 90, 210 + h + posY[3], 74, 0, 16, 48);
			g.DrawImage(MyFormBase.imgTitle[4], 30, 170 + h + posY[4], 90, 0, 16, 48);
			// From here on, coordinates are relative to a 240-wide area centred horizontally and
			// raised 265 pixels from the bottom.
			g.SetOrigin((view_.GetGameWidth() - 240) / 2, view_.GetGameHeight() - 265);
			// The walker is clipped to the 66-pixel strip from x 88, so it appears only inside
			// that opening.
			g.SetClip(88, 0, 66, 240);
			up = 0;
			MyFormBase.DrawHuman(g, MyFormBase.LiveHumanX[up], MyFormBase.LiveHumanY[up], MyFormBase.LiveHumanZyumin[up], MyFormBase.LiveHumanAnime[up], 0, MyFormBase.LiveHumanSmile[up]);
			g.ClearClip();
			/* 背後のおともだち */
			for (up = 0; up < 48; up++)
			{
				int[] surorie2 = new int[] { 0, 1, 1, 1, 1, 2, 2, 2, 2, 2, 2, 1, 1, 1, 1, 0 };
				// HumanDexTime stays within 0..15 (Update resets it at 16), so the lift from this
				// table is 0 to 2 pixels.
				int s2sr = surorie2[MyFormBase.HumanDexTime[up]];
				if (MyFormBase.HumanDexAnime[up] <= 1)
				{
					g.DrawImage(MyFormBase.imgLiveHuman[MyFormBase.HumanDexGraph[up]], MyFormBase.HumanDexX[up], MyFormBase.HumanDexY[up] - s2sr, 0, MyFormBase.HumanDexAnime[up] * 30, 16, 30);
				}
				else
				{
					// The wider turned sprite is shifted left by 1 for even frames and by 4 for
					// odd frames, so it lines up with the narrow one.
					int sawaad = 0;
					if (MyFormBase.HumanDexAnime[up] % 2 == 0)
					{
						sawaad--;
					}
					else
					{
						sawaad = sawaad - 4;
					}
					g.DrawImage(MyFormBase.imgLiveHuman[MyFormBase.HumanDexGraph[up]], MyFormBase.HumanDexX[up] + sawaad, MyFormBase.HumanDexY[up] - s2sr, 48, (MyFormBase.HumanDexAnime[up] % 2) * 30, 22, 30);
				}
			}
			int[] eli = new int[] { 0, 0, 0, 1, 1, 2, 2, 2, 2, 1, 1 };
			int hankou = eli[(MyFormBase.TitleTime / 8) % 11];
			// ehi is the view height beyond 240. The menu rows subtract ehi/2 + ehi/4 (integer
			// division) to move up on tall screens.
			int ehi = view_.GetGameHeight() - 240;
			int dokudoku = view_.GetGameWidth() - 240;

			if (state_ == 0 && MyFormBase.ModeForm == 0)
			{
				// Both menu rows are first drawn with the unselected image row 1; the selected row
				// is drawn over them below with row 0, at 140 + 40 × StatusY.
				g.DrawScaledImage(MyFormBase.imgTitle[3], 0f, 140 - ehi / 2 - ehi / 4, 87, 38, 0, 76 * 1, 184, 76);
				g.DrawScaledImage(MyFormBase.imgTitle[3], 0f, 180 - ehi / 2 - ehi / 4, 87, 38, 0, 76 * 1, 184, 76);
				// When MyFormBase.soft is 0, Draw resets the state to the menu once and sets the
				// flag to 1.
				if (MyFormBase.soft == 0)
				{
					ChangeState(0);
					MyFormBase.soft = 1;
				}
				g.SetOrigin(dokudoku / 2, ehi);
				g.DrawScaledImage(MyFormBase.imgTitle[2], 0, -ehi / 2 - (ehi / 4) + hankou, 240, 110, 0, 0, 480, 220);
				g.SetOrigin((view_.GetGameWidth() - 240) / 2, view_.GetGameHeight() - 265);
				g.DrawScaledImage(MyFormBase.imgTitle[3], 0f, 140 - ehi / 2 - ehi / 4 + 40 * MyFormBase.StatusY, 87, 38, 0, 76 * 0, 184, 76);
				for (ui = 0; ui < 2; ui++)
				{
					// The selected item is indented by 12 instead of 4 and drawn in a pink tint.
					int kawas = 4;
					g.SetColor(229, 245, 255);
					if (MyFormBase.StatusY == ui && state_ == STATE_MENU)
					{
						kawas = 12;
						g.SetColor(252, 232, 232);
					}
					if (ui == 0)
					{
						g.DrawString(MyFormBase.LT("スタート"), 30 + kawas, 145 - ehi / 2 - ehi / 4 + 18 - 12, 2);
					}
					if (ui == 1)
					{
						string s = "";
						if (bririlin.common.cfg.Config.TRIAL_VERSION)
						{
							s = "正式版へ";
						}
						else
						{
							s = "ハイスコア";
						}
						g.DrawString(MyFormBase.LT(s), 30 + kawas, 145 - ehi / 2 - ehi / 4 + 40 + 18 - 12, 2);
					}
				}
				// The cursor's x alternates between 81 and 82 every 6 frames.
				g.DrawImage(MyFormBase.imgMain, 81 + MyFormBase.TitleTime / 6 % 2, 135 - ehi / 2 - ehi / 4 + 40 * MyFormBase.StatusY + 18, 66, 0, 16, 10);
				// Touch ids 0 and 1 cover the two menu rows.
				surface.GameView.AddTouch(g, 0, -25, 140 - ehi / 2 - ehi / 4, 100, 28, 0, bririlin.unity.surface.TouchOption.Create().Margin(20, 20, 20, 10));
				surface.GameView.AddTouch(g, 0, -25, 180 - ehi / 2 - ehi / 4, 100, 28, 1, bririlin.unity.surface.TouchOption.Create().Margin(20, 20, 10, 20));
				/* おんぷたち */
				for (ui = 0; ui < MyFormBase.OnpuEnabled.Length; ui++)
				{
					if (MyFormBase.OnpuEnabled[ui] == 1)
					{
						// Note positions are held in tenths of a pixel and divided by 10 here.
						g.DrawImage(MyFormBase.imgMain, MyFormBase.OnpuX[ui] / 10, MyFormBase.OnpuY[ui] / 10 + MyFormBase.OnpuJump[ui] / 10, 12 * MyFormBase.OnpuSyurui[ui], 115, 12, 14);
					}
				}
			}
			else if (state_ == STATE_SAVESLOT)
			{
				errorFunc_ = 3400;
				g.SetOrigin((view_.GetGameWidth() - 240) / 2, (view_.GetGameHeight() - 240) / 2);
				int y = 0;
				MyFormBase.DrawWindow(g, 198, 146, y, MyFormBase.LT("セーブスロット ") + (MyFormBase.Jp() ? string.Empty : " ") + (selectSave_ + 1) + "/2");
				if (Active())
				{
					// The two arrows move outward by up to 3 pixels over a 20-frame cycle and are
					// registered as touch regions only while this form is active.
					surface.GameView.AddTouch(g, 1, 34 - frame_ % 20 / 5, 54, apdat_.resCom_.seb[0], 3, 16);
					surface.GameView.AddTouch(g, 1, 198 + 5 + frame_ % 20 / 5, 54, apdat_.resCom_.seb[0], 1, 18);
				}
				// y goes 0 → 80 for the heading (drawn at 69), then 84 for the first box; each box
				// advances 47, and the final prompt lands at 176.
				y = y + 74 + 6;
				errorFunc_ = 3410;
				g.SetColor(60, 100, 200);
				if (selectSaveType_ == 0)
				{
					g.DrawString(MyFormBase.LT("中断データから再開"), 120, y - 11, 2);
				}
				else
				{
					g.DrawString(MyFormBase.LT("セーブデータを読込"), 120, y - 11, 2);
				}
				int x2 = 29;
				int w = 181;
				int h2 = 41;
				y = y + 4;
				errorFunc_ = 3420;
				// Box 0 shows the suspend data (ints[8 + slot], strs[6/8 + slot]); box 1 shows the
				// save data (ints[6 + slot], strs[2/4 + slot]), matching selectSaveType_ 0 and 1.
				for (int u = 0; u < 2; u++)
				{
					errorFunc_ = 3430;
					
					MyFormBase.DrawBox(g, x2, y, x2 + w, y + h2);
					int janergy_i = apdat_.sysSave_.ints[(u == 0 ? 8 : 6) + selectSave_];
					// An empty suspend entry is drawn dimmed under half-transparent black and gets
					// no touch region, so it cannot be tapped.
					if (janergy_i == -1 && u == 0)
					{
						apdat_.resCom_.DrawSeb(g, x2 + 10, y + 15, 4, 1);
						g.SetColor(bririlin.unity.ui.Graphics.GetColorOfRGB(30, 30, 30));
						g.DrawString(MyFormBase.LT("中断データなし"), 7 + x2 + w / 2, y + 15, 2);
						g.SetRenderMode(1, 128);
						g.SetColor(0, 0, 0);
						g.FillRect(x2, y, w, h2);
						g.SetRenderMode();
						if (selectSaveType_ == u && apdat_.IsTopForm(this))
						{
							apdat_.resCom_.seb[1].Draw(g, 7 + x2 + w - 40, y + 21, apdat_.resCom_.img, -1);
						}
					}
					else if (janergy_i == -1 && u == 1)
					{
						if (selectSaveType_ == u)
						{
							g.SetColor(bririlin.unity.ui.Graphics.GetColorOfRGB(200, 200, 255));
							g.FillRect(7 + x2 + w / 2 - 36 - 5, y + 15 - 1, 82, 14);
						}
						// 131072 is 0x20000, so the touch value for this box goes through the
						// 0x20000 case of Get/SetTouchValue into selectSaveType_, with u as the
						// value.
						surface.GameView.AddTouch(g, 3, 0, y - 5, 240, h2 + 10, 131072 | u);
						apdat_.resCom_.DrawSeb(g, x2 + 10, y + 15, 4, RESTITLE_SEB_BG);
						g.SetColor(bririlin.unity.ui.Graphics.GetColorOfRGB(30, 30, 30));
						g.DrawString(MyFormBase.LT("空きスロット"), 7 + x2 + w / 2, y + 15, 2);
						if (selectSaveType_ == u && apdat_.IsTopForm(this))
						{
							apdat_.resCom_.seb[1].Draw(g, 7 + x2 + w - 40, y + 21, apdat_.resCom_.img, -1);
						}
					}
					else
					{
						if (selectSaveType_ == u)
						{
							g.SetColor(bririlin.unity.ui.Graphics.GetColorOfRGB(200, 200, 255));
							g.FillRect(7 + x2 + 90 - 48 - 5 - (MyFormBase.Jp() ? 0 : 6), y + 7 - 1, 106 + (MyFormBase.Jp() ? 0 : 18), 14);
						}
						surface.GameView.AddTouch(g, 3, 0, y - 5, 240, h2 + 10, 131072 | u);
						apdat_.resCom_.DrawSeb(g, x2 + 10, y + 6, 4, u == 0 ? 1 : 0);
						g.SetColor(bririlin.unity.ui.Graphics.GetColorOfRGB(30, 30, 30));
						g.DrawString(LF("11,,+1"), apdat_.sysSave_.strs[(u == 0 ? 6 : 2) + selectSave_], 7 + x2 + 90, y + 7, 2);
						// The entry packs year × 10000 + month × 100 + week. The -1 here is undone
						// by the +1 when formatting, so 20305 shows year 2, month 3, week 5.
						int year = janergy_i / 10000 - 1;
						int month = (janergy_i % 10000) / 100 - 1;
						int week = janergy_i % 100 - 1;
						g.SetColor(bririlin.unity.ui.Graphics.GetColorOfRGB(30, 30, 30));
						g.DrawString(LF("10,,+2"), MyFormBase.LT("<0>年<1>月<2>週", StringUtil.FormatString(java.lang.JString.ValueOf(year + 1), 2, ' ') + "\t" + StringUtil.FormatString(java.lang.JString.ValueOf(month + 1), 2, ' ', false) + "\t" + java.lang.JString.ValueOf(week + 1)), 7 + x2 + 70 - 72, y + 24);

						// The money string is parsed as a long before formatting; a non-numeric
						// string would throw from ParseLong.
						g.DrawString(MyFormBase.LT("<0>万円", MyFormBase.Unit(java.lang.JLong.ParseLong(apdat_.sysSave_.strs[(u == 0 ? 8 : 4) + selectSave_]))), x2 + 172, y + 24, 4);
						if (selectSaveType_ == u && apdat_.IsTopForm(this))
						{
							apdat_.resCom_.seb[1].Draw(g, 7 + x2 + 151 + (MyFormBase.Jp() ? 0 : 12), y + 12, apdat_.resCom_.img, -1);
						}
					}
					y += 47;
				}
				errorFunc_ = 3500;
				y -= 2;
				g.SetColor(bririlin.unity.ui.Graphics.GetColorOfRGB(125, 158, 116));
				g.DrawString(MyFormBase.LT("データを選択してください"), 120, y, 2);
			}
			if (!GameDefines.NoLanguageFrom)
			{
				// The language button is drawn in every state; its callback switches to the boot
				// form.
				system.form.LanguageForm.DrawButton(g, () => {
				    formMan_.ChangeCurrentForm(apdat_.frmBoot_, false);
				}, 20);
			}
			if (bririlin.common.cfg.Config.TRIAL_VERSION)
			{
				g.SetColor(bririlin.unity.ui.Graphics.GetColorOfRGB(255, 255, 255));
				int yyy = -4;
				// Keeps the label at least 1 pixel below the top of the screen when the origin is
				// near 0.
				if (g.GetOriginY() + yyy < 1)
				{
					yyy = 1;
				}
				g.DrawStringBold("Lite版", 235, yyy, bririlin.unity.ui.Graphics.GetColorOfRGB(0, 0, 0), 4);
			}
			if (Config.DEBUG && !surface.GamePad.GetInstance().hide_ && !FormManager.GetInstance().IsCapturing())
			{
				int yi = -4;
				if (g.GetOriginY() + yi < 1)
				{
					yi = 1;
				}
				g.SetColor(bririlin.unity.ui.Graphics.GetColorOfRGB(255, 255, 255));
				g.DrawStringBold("__BUILD_TIMESTAMP__", 5, yi, bririlin.unity.ui.Graphics.GetColorOfRGB(0, 0, 0), 1);
			}
		}

		/**
		  * 生成状態へ戻る。
		  * @access public
		  * @return boolean 画面の再描画が必要ならtrueを返す。
		  */
		public override bool Resume()
		{
			return base.Resume();
		}

		/**
		  * 終了状態を返す。
		  * @access public
		  * @return boolean 終了ならtrue、それ以外はfalse。
		  */
		public override bool Finish()
		{
			// Disposes the title resources and nulls the field, so a repeated call skips Dispose.
			base.Finish();
			if (resTitle_ != null)
			{
				resTitle_.Dispose();
			}
			resTitle_ = null;
			return true;
		}

		/// <summary>
		/// Applies the soft-label pair for the new state before storing it. The state must have a
		/// row in softLabels_ (rows exist for 0 to 2).
		/// </summary>
		private void ChangeState(int state)
		{
			int[] sls = softLabels_[state];
			if (sls != null)
			{
				SetSoftLabel(main.AppData.softLabels_[sls[0]], main.AppData.softLabels_[sls[1]], null, null);
			}
			state_ = state;
		}

		public override int GetTouchValue(int type, int index)
		{
			Log.Info("getTouchValue(" + type + "," + index + ")");
			// Only the upper 16 bits select the case; for example 0x20001 becomes 0x20000. The
			// masked type is also what gets passed to the base.
			type = (int)(type & 0xFFFF0000L);
			switch (type)
			{
				case 0x30000:
					{
						return MyFormBase.StatusY;
					}

				// In the save-slot state this reports selectSaveType_, and in the new-game state
				// newGameSelect_; other states fall through to the base.
				case 0x20000:
					{
						if (state_ == STATE_SAVESLOT)
						{
							return selectSaveType_;
						}
						else if (state_ == STATE_NEWGAME)
						{
							return newGameSelect_;
						}
						break;
					}
			}
			return base.GetTouchValue(type, index);
		}

		public override void SetTouchValue(int type, int value)
		{
			// Uses the same masking and cases as GetTouchValue, so a touch value written here is
			// read back there.
			type = (int)(type & 0xFFFF0000L);
			switch (type)
			{
				case 0x30000:
					{
						MyFormBase.StatusY = value;
						break;
					}

				case 0x20000:
					{
						if (state_ == STATE_SAVESLOT)
						{
							selectSaveType_ = value;
						}
						else if (state_ == STATE_NEWGAME)
						{
							newGameSelect_ = value;
						}
						break;
					}

				default:
					{
						base.SetTouchValue(type, value);
						break;
					}
			}
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		public override bool OnTouchEvent(TouchEvent e)
		{
			// Touch events go only to the language button; its false result is passed on, and any
			// other result returns true without calling the base.
			if (!system.form.LanguageForm.OnTouchEvent(e))
			{
				return false;
			}
			return true;
		}
	}
}
