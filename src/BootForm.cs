/*
 * Runs the startup screen: it prepares save data, starts a loader thread, draws an animated
 * progress gauge while that thread works, and then moves to the title form or to an error or
 * version-up exit. Init loads the gauge image and starts a JThread whose Run method walks the
 * boot, registration, download and load steps. Run reports its progress through loadCnt_ and
 * loadMax_ and its outcome through state_; both are fields shared with the main loop. Update polls
 * state_ every frame to show error dialogs, start a version-up, or switch forms once loading has
 * finished. Draw reads the same fields to size the gauge and to choose the status text.
 */
using System;

/*
 ゲーム開始画面
*/

namespace form
{
    using java.lang;
    using bririlin.common.cfg;
    using bririlin.unity;
    using bririlin.unity.form;
    using bririlin.unity.io;
    using bririlin.unity.ui;
    using bririlin.unity.util;
    using main;
    using bririlin.common;
    using java.io;
    /// <summary>
    /// Acts both as a form driven by the FormManager (Init, Update, Draw, Finish) and as the
    /// JRunnable that its own loader thread runs, so every field below may be touched from two
    /// threads.
    /// </summary>
    public class BootForm : MyFormBase, JRunnable
    {
        /**
         画面番号
        */
        private const int WAIT = 4;
        /*
         * Loadするリソース順番
         */
        private const int RESLOAD_SEB_LOAD = 0;
        private const int RESLOAD_SEB_DOLPHIN = 1;
    
        /**
         画面状態
        */
        private const int STATE_BOOT = 0;
        /// <summary>
        /// Run only moves forward through BOOT, REGIST and LOAD, ending in FINISH or ERROR; only
        /// Update sets VERSIONUP, after it inspects the registration reply.
        /// </summary>
        private const int STATE_DOWNLOAD = 1;
        private const int STATE_LOAD = 2;
        private const int STATE_REGIST = 3;
        private const int STATE_ERROR = 4;
        private const int STATE_FINISH = 5;
        private const int STATE_VERSIONUP = 6;

        /**
         親アプリ
        */
        private AppData apdat_ = null;


        /**
         キーの状態等を管理するキャンバス
        */
        private Canvas canvas_ = null;


        /**
         各フォームを管理するマネージャ
        */
        private FormManager formMan_ = null;


        /**
         今の状態のフレーム
        */
        private int frame_ = 0;


        /**
         現在の処理回数
        */
        private int loop_ = 0;


        /**
         BGM Wait時のWait数
        */
        private int bowWait_ = 0;


        /*
         * 最大ロード回数
         */
        private int loadMax_ = 1;
        /*
         * 現在のロード数
         */
        private int loadCnt_ = 0;


        /**
         登録結果
        */
        private byte[] regist_ = null;
        /*
         * 各種ダイアログ
         */
        private SubForm dialog_ = null;
        /*
         * エラー文字列
         */
        private string error_ = null;
        /*
         * 起動スレッド
         */
        private JThread th_ = null;
        /*
         * 起動スレッドでのエラー
         */
        private Exception e_ = null;
        /*
         * 起動時に必要なリソース
         */
        private ResourceManager resLoad_ = null;
        /*
         * 画面状態
         */
        private int state_ = 0;

        /// <summary>
        /// Makes sure the call guarded by GameDefines.IsForeign in Update happens at most once for
        /// each BootForm instance, even though Update runs every frame.
        /// </summary>
        private bool isSend = false;

        public BootForm() : base(0)
        {
        }

        /// <summary>
        /// Counts Draw calls without ever resetting, and drives the alternating gauge sprites;
        /// dividing it by 5 makes each sprite frame last five draws.
        /// </summary>
        internal int NowLoadBarFrame=0;
        /// <summary>
        /// Holds 5400 while the registration request runs; nothing in this class reads it back.
        /// </summary>
        public static int errorFunc_=0;
        /// <summary>
        /// Has one row per state index 0 to 6, used by ChangeState; each row gives the left and
        /// right indices into AppData.softLabels_. Every row is {0,0}, so all states show the same
        /// soft labels.
        /// </summary>
        private static readonly int[][] softLabels_ = new int[][]
	{
		new int[]{  0,  0},
		new int[]{  0,  0},
		new int[]{  0,  0},
		new int[]{  0,  0},
		new int[]{  0,  0},
		new int[]{  0,  0},
		new int[]{  0,  0},
	};
        /** 
		 * 文字列化
		 */
        public override string ToString()
        {
            return "BootForm:"+this.state_;
        }

        /// <summary>
        /// 初期化
        /// </summary>
        public override bool Init()
        {
            base.Init();

            // Caches the shared singletons that the loader thread and the frame methods both use
            // later.
            this.apdat_=AppData.GetInstance();
            this.canvas_=Canvas.GetInstance();
            this.formMan_=FormManager.GetInstance();
            Rnd=new java.util.JRandom();
			this.canvas_.DecideKeyState();
			// LoadSystem returning false is taken as a first launch, so InitApp creates and saves
			// fresh system data before anything reads sysSave_.
			if(!this.apdat_.LoadSystem ())
			{
				InitApp();
			}
			this.canvas_.SetKeyRepeatInterval(10);
			this.canvas_.SetKeyDoubleInterval(4);
			

            // Loads only the small load.dat bundle needed for the boot screen; its first image
            // supplies every sprite that Draw uses, and Finish disposes it.
            this.resLoad_=new ResourceManager(null, null, null, null, null, null, null);
			this.resLoad_.Load (Storage.Read (3, false, "load.dat"), 3);
			imgBririlin = this.resLoad_.img[0];
            
			
			Graphics.SetAutoTextLayout(true);
            this.loop_=0;
			this.bowWait_=0;

            // The state must be BOOT before the thread starts, because Run checks state_ first and
            // skips the boot step in any other state.
            ChangeState(BootForm.STATE_BOOT);
			

            this.error_=null;

			// スレッドの生成と起動
			this.regist_=null;
			// Starts the loader thread last, once all fields it reads have been set; Run clears
			// th_ when it ends.
			this.th_=new JThread(this);
			this.th_.Start();

            return true;
        }

        /// <summary>
        /// 更新処理
        /// </summary>
        public override bool Update()
        {
            // Counts 0 to 15 and then wraps; Draw turns it into a row of dots, and ChangeState
            // resets it so the dots restart whenever the step changes.
            this.frame_=(this.frame_+1)%16;

            // ERROR and VERSIONUP both end the application by removing all forms on the first
            // Update that sees them.
            if(this.state_==BootForm.STATE_ERROR)
			{
				// エラー発生

				if(Http.GetErrorCode ()==-1)
				{
					// An HTTP error code of -1 gets a dialog of kind 3, where selection 4 opens
					// the game site in the browser; any other code gets a plain dialog of kind 0.
					Dialog ui=new Dialog (3, LT ("ｴﾗｰ"));
					ui.SetText (this.error_);
					int sel=ui.Show ();
					if(sel==4)
					{
						Canvas.OpenBrowser (GameDefines.URL_SITE);
					}
				}
				else
				{
					Dialog dialog=new Dialog (0, LT ("ｴﾗｰ"));
					dialog.SetText (this.error_);
					dialog.Show ();
				}

				// Shows the error text that Run stored, then removes every form.
				return this.formMan_.RemoveAllForms ();
			}
			else if(this.state_==BootForm.STATE_VERSIONUP)
			{
				// Hands the version-up address to the platform and then closes all forms.
				Canvas.VersionUp (Config.URL_VERSIONUP);

				return this.formMan_.RemoveAllForms ();
			}
		
			if(this.state_==BootForm.STATE_FINISH)
			{
				// ロード終了したら遷移
				if(this.regist_==null)
				{
					this.formMan_.ChangeCurrentForm(this.apdat_.frmTitle_, false);
				}
				else
				{
					// The reply is split into lines, and the second line is read as the server's
					// application version. A reply with fewer than two lines or a non-numeric
					// second line throws here on the main thread.
					string[] lines=StringUtil.Split(JString.New(this.regist_), "\n");
					int ver=JInteger.ParseInt(lines[1]);
					
					// For example, a reply of "x\n3" with APPLI_VERSION 2 gives ver 3 > 2, so the
					// version-up path runs; a ver equal to or below 2 goes to the title.
					if(ver>AppData.APPLI_VERSION)
					{
						// Setting the download-wait counter to 1 makes the next boot decrement it
						// to 0, which sends that boot through registration again when registration
						// is enabled.
						apdat_.sysSave_.ints[4] = 1;
						apdat_.SaveSystem();
						this.formMan_.Push(SubForm.MakeDialog(LT("ｱﾌﾟﾘのﾊﾞｰｼﾞｮﾝｱｯﾌﾟを行います")));

						ChangeState(BootForm.STATE_VERSIONUP);
					}
					else
					{
						this.formMan_.ChangeCurrentForm(this.apdat_.frmTitle_, false);
					}
				}
			}
			
			// Requested again on every frame, whatever the state.
			formMan_.SetTargetFps(120);

            // The first Update with IsForeign set to 1 makes this call once and marks it as done.
            if (GameDefines.IsForeign == 1 && !isSend)
            {
                TalkingDataGA.DoCallAD(string.Empty);
                isSend = true;
            }
            return true;
        }

        /// <summary>
        /// 描画
        /// </summary>
        public override void Draw(Graphics g)
        {
            base.Draw(g);
            g.ClearClip();

			{
				soft=0;
				
				Graphics ui=g;

				ui.SetColor(34, 185, 255);
				// Paints the whole screen, then centers a 240 by 240 drawing area; on a 480 by 320
				// screen, for example, the origin becomes (120, 40).
				ui.FillRect(0f, 0f, this.view_.GetGameWidth (), this.view_.GetGameHeight ());

				// 座標移動
				ui.SetOrigin ((this.view_.GetGameWidth () - 240) / 2, (this.view_.GetGameHeight () - 240) / 2);

                NowLoadBarFrame++;
				int width;
				int display_loadImage=0;
				//--------------------------------------------
				// プログレスバー描画											
				//--------------------------------------------
				ui.SetColor(34, 185, 255);
				ui.FillRect(0f, 0f, 240, 240);
				ui.DrawImage(imgBririlin, 44f, 94f, 0, 0, 151, 52);

				width = 19;
				// Picks the sprite width from integer percent progress. For example, loadCnt_ 40
				// of loadMax_ 144 gives 4000/144 = 27, which is at least 25 and below 50, so the
				// width is 37. loadMax_ must not be 0 here.
				if ((this.loadCnt_ * 100) / this.loadMax_ >= 70)
          {
               width = 83;     // 油の幅
          }
				else if ((this.loadCnt_ * 100) / this.loadMax_ >= 50)
          {
               width = 61;     // 油の幅
          }
				else if ((this.loadCnt_ * 100) / this.loadMax_ >= 25)
          {
               width = 37;     // 油の幅
          }
				else if ((this.loadCnt_ * 100) / this.loadMax_ >= 0)
          {
               width = 19;     // 油の幅
          }

				// The source row switches between y 52 and y 74 every five draws, which animates
				// the bar and its end cap.
				ui.DrawImage(imgBririlin,56f,72f,0,52+22*((NowLoadBarFrame/5)%2),width,22);
				ui.DrawImage(imgBririlin,158f,72f,84,52+22*((NowLoadBarFrame/5)%2),21,22);
				// Cycles through three 22 by 20 sprite frames at source rows 72, 92 and 52, each
				// shown for five draws.
				if((NowLoadBarFrame/5)%3==0){
					ui.DrawImage(imgBririlin,30f,79f,106,72,22,20);
				}else if((NowLoadBarFrame/5)%3==1){
					ui.DrawImage(imgBririlin,30f,79f,106,92,22,20);
				}else{
					ui.DrawImage(imgBririlin,30f,79f,106,52,22,20);
				}
				
				ui.DrawImage(imgBririlin,56f,104f,129,53,17,17);
				ui.DrawImage(imgBririlin,171f,118f,129,70,12,16);
				// The label strip is 65 pixels wide when En() is true and 60 otherwise; both are
				// cut from the same image row.
				if(En()){
					ui.DrawImage(imgBririlin,97f,223f,0,101,65,9);
				}else{
					ui.DrawImage(imgBririlin,97f,223f,0,101,60,9);
				}
				
				if (display_loadImage <= 1)
				{
					//ロード画面画像ロード時には ゲージを表示しない
					ui.SetColor(64, 40, 50);
					// Fills up to 60 pixels in proportion to progress; for example, 72 of 144
					// gives 30 pixels. The four one-pixel rows drawn over it shade the bar.
					ui.FillRect(88f, 130f, this.loadCnt_ * 60 / this.loadMax_, 4f);
					ui.SetColor(234, 63, 60);
					ui.FillRect(88f, 129f, this.loadCnt_ * 60 / this.loadMax_, 1f);
					ui.SetColor(235, 82, 80);
					ui.FillRect(88f, 130f, this.loadCnt_ * 60 / this.loadMax_, 1f);
					ui.SetColor(235, 110, 107);
					ui.FillRect(88f, 131f, this.loadCnt_ * 60 / this.loadMax_, 1f);
					ui.SetColor(237, 139, 138);
					ui.FillRect(88f, 132f, this.loadCnt_ * 60 / this.loadMax_, 1f);
				}
				
				// テキスト
				string str=" ";
				// Adds one dot for each multiple of 4 below frame_; frame 9 gives two dots, and
				// frames 0 to 4 give none, so at most three dots appear.
				for(int i=4; i<this.frame_; i+=4)
				{
					str=str+".";
				}

				// BOOT draws no text; DOWNLOAD, LOAD and REGIST draw the same dotted string twice,
				// one pixel apart, in two colours.
				if(this.state_==BootForm.STATE_BOOT)
				{
				}
				else if(this.state_==BootForm.STATE_DOWNLOAD)
				{
					ui.SetColor(20, 60, 120);
					ui.DrawString(LT("", str), 88f, 106f);
					ui.SetColor(240, 240, 240);
					ui.DrawString(LT("", str), 88f, 107f);
				}
				else if(this.state_==BootForm.STATE_LOAD)
				{
					ui.SetColor(20, 60, 120);
					ui.DrawString(LT("", str), 88f, 106f);
					ui.SetColor(240, 240, 240);
					ui.DrawString(LT("", str), 88f, 107f);
				}
				else if(this.state_==BootForm.STATE_REGIST)
				{
					ui.SetColor(20, 60, 120);
					ui.DrawString(LT("", str), 88f, 106f);
					ui.SetColor(240, 240, 240);
					ui.DrawString(LT("", str), 88f, 107f);
				}
			}
		}

		/// <summary>
		/// 中断からの復帰
		/// </summary>
		public override bool Resume()
		{
			return base.Resume();
		}

		/// <summary>
		/// 終了処理
		/// </summary>
		public override bool Finish()
		{
			// Releases the boot bundle and its image; the null checks and resets make a second
			// Finish call do nothing.
			base.Finish();

			

			if(this.resLoad_!=null)
			{
				this.resLoad_.Dispose();
			}
			this.resLoad_=null;

			if(imgBririlin!=null)
			{
				imgBririlin.Dispose();
			}
			imgBririlin=null;

			return true;
		}

		/// <summary>
		/// ロードボックス
		/// </summary>
		public void LoadBox(Graphics g, string str, int cnt, int num)
		{
		}

		/// <summary>
		/// 状態変更
		/// </summary>
		private void ChangeState(int state)
		{
			// The state number is used directly as an index into softLabels_, so it must lie from
			// 0 to 6.
			int[] ar=softLabels_[state];

			this.SetSoftLabel(AppData.softLabels_[ar[0]], AppData.softLabels_[ar[1]], null, null);
			this.state_=state;
			this.frame_=0;
		}

		/// <summary>
		/// アプリ初期化
		/// </summary>
		private void InitApp()
		{
			// Creates the record stores, then fills store 0 with five records in a fixed order:
			// the first sized 4096, the next four 81920. Later code reads these by index, so the
			// order matters.
			RecordStore.CreateRecordStore();
            MonkeyForBanhao.IsCreateRecordStoreOK = true;
			RecordStore ui=null;
			try
			{
				// 保存データを初期化
				// 0:システムデータ
				Log.Info("初回起動時の初期化", null);
				ui=RecordStore.OpenRecordStore(0);
				// システムデータ
				ui.AddRecord(1024*4);
				// 音量
				ui.AddRecord(1024*80);
				ui.AddRecord(1024*80);
				ui.AddRecord(1024*80);
				ui.AddRecord(1024*80);
			}
			finally
			{
				// Closes the store even when adding a record throws; the exception still reaches
				// Init.
				if(ui!=null)
					ui.CloseRecordStore();
				ui=null;
			}
			
			// Builds default system data, then stores 0 in ints[13] when Jp() is true and 1
			// otherwise, and saves it.
			this.apdat_.InitSystemSaveData();
			this.apdat_.sysSave_.ints[13]=(MyFormBase.Jp())? 0: 1;		// 日本か日本以外か
			this.apdat_.SaveSystem();
		}

        /// <summary>
		 /// 起動スレッド
		 /// </summary>
		public void Run()
		{
			// Resets progress to 0 of 1 so that Draw never divides by zero before Download sets
			// the real totals.
			this.loadMax_=1;
			this.loadCnt_=0;

			try
			{
				if(this.state_==BootForm.STATE_BOOT)
				{
					// 起動
					try
					{
						// バージョン
						if(this.apdat_.sysSave_.ints[0]<AppData.APPLI_VERSION)
						{
							// 更新されたらバージョン情報書き込み
							this.apdat_.sysSave_.ints[0]=AppData.APPLI_VERSION;
							// Saves only when the stored version is older, which raises the saved
							// version to the current one.
							this.apdat_.SaveSystem();
						}

					
						// ダウンロード待ち
						this.apdat_.sysSave_.ints[4]--;
						// The counter drops by one on each boot and is saved at once, so the count
						// survives even if the app quits during loading.
						this.apdat_.SaveSystem();

						// Registration happens only when the counter has reached zero or below and
						// Config.REGIST_ENABLE is set; otherwise loading starts directly.
						if(this.apdat_.sysSave_.ints[4]<=0 && Config.REGIST_ENABLE)
						{
							// 起動1回目は登録
                            
                                this.ChangeState(BootForm.STATE_REGIST);
						}
						else
						{
							this.ChangeState(BootForm.STATE_LOAD);
						}
					}
					catch(Exception ex)
					{
						if(Config.PRINT)
						{
							Log.Info(ex);
						}

						// Each failing step records the exception and the message, switches to
						// ERROR for Update to show, and returns, so later steps do not run.
						this.e_=ex;
						this.error_=LT("読み込みに失敗しました。");
						this.ChangeState(BootForm.STATE_ERROR);
						return;
					}
				}

				if(this.state_==BootForm.STATE_REGIST)
				{
					// 登録
					errorFunc_ = 5400;
					try
					{
						// The raw reply is kept in regist_; Update parses it only after FINISH.
						this.regist_=this.apdat_.CgiRegist ("-1", "0");

						// After a successful registration the counter is set to 8, so the next
						// registration comes after that many further boots.
						this.apdat_.sysSave_.ints[4]=8;
						this.apdat_.SaveSystem();

						this.ChangeState(BootForm.STATE_LOAD);
					}
					catch(Exception ex)
					{
						if(Config.PRINT)
						{
							Log.Info(ex);
						}

						this.e_=ex;
						this.error_=this.apdat_.GetHttpErrorText ();
						ChangeState(BootForm.STATE_ERROR);
						return;
					}
				}

				if(this.state_==BootForm.STATE_LOAD)
				{
					// ロード
					try
					{
						// Download must run first, because Load opens the first record that
						// Download saved in store 1.
						this.Download();
						this.Load();

						// By this point the REGIST block has already been passed, so execution
						// continues to the FINISH change below.
						if(this.apdat_.sysSave_.ints[4]<=0)
						{
							// こちらが先
							this.ChangeState(BootForm.STATE_REGIST);
						}

					}
					catch(Exception ex)
					{
						if(Config.PRINT)
						{
							Log.Info(ex);
						}

						this.e_=ex;
						this.error_=LT("読み込みに失敗しました。");
						// The resource files are reset on failure so the next launch downloads
						// them again; an error from that reset is only logged, so ERROR is still
						// set.
						try
						{
							// ロード失敗したらファイル削除
							this.apdat_.ResourceReDownload();
						}
						catch(Exception ex2)
						{
							if(Config.PRINT)
							{
								Log.Info(ex2);
							}
						}

						this.ChangeState(BootForm.STATE_ERROR);
						return;
					}
				}

				// Reached only when no step returned early.
				this.ChangeState(BootForm.STATE_FINISH);
			}
			finally
			{
				// Runs on every exit path, including the early error returns.
				this.th_=null;
			}
        }

		/// <summary>
		/// ダウンロード処理
		/// </summary>
		public void Download()
		{
			// The list of data file names decides both the download order and the progress total.
			string[] ar=AppData.strDatFileName_;

			RecordStore ui=RecordStore.OpenRecordStore(1);

			// ダウンロード終了数と全部終了数
			this.loadMax_=ar.Length;
			// Records already in store 1 count as finished downloads, so an interrupted download
			// resumes. For example, with 5 names and 3 records, only indices 3 and 4 are fetched,
			// and progress goes from 3/5 to 5/5.
			this.loadCnt_=ui.GetNumRecords();

			for(int i=ui.GetNumRecords(); i<ar.Length; i++)
			{
				// ダウンロード
				byte[] file=this.apdat_.PhpDlFile2(null, ar[i]);
				
				// 保存
				ui.AddRecord(file);

				// 進捗更新
				this.loadCnt_++;
			}
			// Closed only after a fully successful loop; an exception from a download leaves the
			// store open and passes up to Run.
			ui.CloseRecordStore();
			ui=null;
			
			// ダウンロード成功フラグ
			this.apdat_.sysSave_.ints[1]=BitUtil.On(this.apdat_.sysSave_.ints[1], 1);
			// Turns on bit 1 of ints[1] as the download-success flag, and saves it.
			this.apdat_.SaveSystem();

			// 待ち時間
			JThread.Sleep(100);

			if(Config.PRINT)
			{
				Log.Info("ダウンロード="+this.loadCnt_+"/"+this.loadMax_, null);
			}
		}

		/// <summary>
		/// ロード処理
		/// </summary>
		public void Load()
		{
            int i = 0;
			// The total is fixed at 144 rather than counted, so the gauge follows the loadCnt_
			// increments below only as long as they add up to about this number.
			this.loadMax_=144;
			this.loadCnt_=0;

			// 共通
			if(this.apdat_.resCom_!=null)
				this.apdat_.resCom_.Dispose();
			// Each bundle disposes any earlier instance before it is replaced, so running Load
			// again after a failed attempt releases the previous resources.
			this.apdat_.resCom_=new ResourceManager(null, null, null, null, null, null, null);
			this.apdat_.resCom_.Load (Storage.Read (3, false, "com.dat"), 3);
			// Images are taken by fixed index from each bundle, so a bundle with fewer images
			// throws here, and Run reports a load failure.
			imgMain=this.apdat_.resCom_.img[88];
			imgCursorNo=this.apdat_.resCom_.img[89];
			this.loadCnt_++;

			//コンタッチ
			if(this.apdat_.resComTouch_!=null)
				this.apdat_.resComTouch_.Dispose();
			this.apdat_.resComTouch_=new ResourceManager(null, null, null, null, null, null, null);
			this.apdat_.resComTouch_.Load (Storage.Read (3, false, "comtouch.dat"), 3);
			GameForm.imgComTouch_=this.apdat_.resComTouch_.img[61];
			this.loadCnt_++;

			if(this.apdat_.resNum_!=null)
				this.apdat_.resNum_.Dispose();
			this.apdat_.resNum_=new ResourceManager(null, null, null, null, null, null, null);
			this.apdat_.resNum_.Load (Storage.Read (3, false, "num.dat"), 3);
			this.loadCnt_++;

			// エフェクト
			if(this.apdat_.resEffect_!=null)
				this.apdat_.resEffect_.Dispose();
			this.apdat_.resEffect_=new ResourceManager(null, null, null, null, null, null, null);
			this.apdat_.resEffect_.Load (Storage.Read (3, false, "effect.dat"), 3);

			// イベント
			if(this.apdat_.resEvent_!=null)
				this.apdat_.resEvent_.Dispose();
			this.apdat_.resEvent_=new ResourceManager(null, null, null, null, null, null, null);
			this.apdat_.resEvent_.Load (Storage.Read (3, false, "event.dat"), 3);

			// フロア
			if(this.apdat_.resFloor_!=null)
				this.apdat_.resFloor_.Dispose();
			this.apdat_.resFloor_=new ResourceManager(null, null, null, null, null, null, null);
			this.apdat_.resFloor_.Load (Storage.Read (3, false, "floor.dat"), 3);
			imgBar=this.apdat_.resFloor_.img[3];
			this.loadCnt_++;

			// ホール
			if(this.apdat_.resHall_!=null)
				this.apdat_.resHall_.Dispose();
			this.apdat_.resHall_=new ResourceManager(null, null, null, null, null, null, null);
			this.apdat_.resHall_.Load (Storage.Read (3, false, "hall.dat"), 3);
			imgPushButton=this.apdat_.resHall_.img[20];
			this.loadCnt_++;
			
			imgVoltage = this.apdat_.resHall_.img[21];
			this.loadCnt_++;
			imgOff = new Image();
			
			
			

			// 人間
			if(this.apdat_.resHuman_!=null)
				this.apdat_.resHuman_.Dispose();
			this.apdat_.resHuman_=new ResourceManager(null, null, null, null, null, null, null);
			this.apdat_.resHuman_.Load (Storage.Read (3, false, "human.dat"), 3);
            // Copies the first DDHumanMax images into the shared array, counting one progress step
            // per image.
            for (i = 0; i < MyFormBase.DDHumanMax; i++)
				{
					MyFormBase.imgHuman[i]=this.apdat_.resHuman_.img[i];
					this.loadCnt_++;
				}

			// インサイド
			if(this.apdat_.resInside_!=null)
				this.apdat_.resInside_.Dispose();
			this.apdat_.resInside_=new ResourceManager(null, null, null, null, null, null, null);
			this.apdat_.resInside_.Load (Storage.Read (3, false, "inside.dat"), 3);
			for(i=0; i<23; i++)
			{
				imgSukauto[i]=this.apdat_.resInside_.img[i];
				this.loadCnt_++;
			}

			// ライブホール
			if(this.apdat_.resLiveHall_!=null)
				this.apdat_.resLiveHall_.Dispose();
			this.apdat_.resLiveHall_=new ResourceManager(null, null, null, null, null, null, null);
			this.apdat_.resLiveHall_.Load (Storage.Read (3, false, "livehall.dat"), 3);
			
			

			// ライブ人間
			if(this.apdat_.resLiveHuman_!=null)
				this.apdat_.resLiveHuman_.Dispose();
			this.apdat_.resLiveHuman_=new ResourceManager(null, null, null, null, null, null, null);
			this.apdat_.resLiveHuman_.Load (Storage.Read (3, false, "livehuman.dat"), 3);
			for(i=0; i<MyFormBase.DDLiveHumanMax; i++)
			{
				imgLiveHuman[i]=this.apdat_.resLiveHuman_.img[i];
				this.loadCnt_++;
			}

			// その他
			if(this.apdat_.resOther_!=null)
				this.apdat_.resOther_.Dispose();
			this.apdat_.resOther_=new ResourceManager(null, null, null, null, null, null, null);
			this.apdat_.resOther_.Load (Storage.Read (3, false, "other.dat"), 3);
			imgFire=this.apdat_.resOther_.img[1];this.loadCnt_++;
			imgFuki=this.apdat_.resOther_.img[2];this.loadCnt_++;
			imgGauge=this.apdat_.resOther_.img[3];this.loadCnt_++;
			imgGoodsGraph=this.apdat_.resOther_.img[4];this.loadCnt_++;
			imgGoodsIcon=this.apdat_.resOther_.img[5];this.loadCnt_++;
			imgInfomode=this.apdat_.resOther_.img[6];this.loadCnt_++;
			imgInterface=this.apdat_.resOther_.img[7];this.loadCnt_++;
			imgIrai=this.apdat_.resOther_.img[8];this.loadCnt_++;
			imgKirakira=this.apdat_.resOther_.img[9];this.loadCnt_++;
			imgSpot=this.apdat_.resOther_.img[10];this.loadCnt_++;
			imgNum=this.apdat_.resOther_.img[11];this.loadCnt_++;
			imgProcess=this.apdat_.resOther_.img[12];this.loadCnt_++;
			imgToro=this.apdat_.resOther_.img[13];this.loadCnt_++;
			imgYorokobi=this.apdat_.resOther_.img[14];this.loadCnt_++;
			imgMotiBar=this.apdat_.resOther_.img[16];this.loadCnt_++;
			imgMotiIcon=this.apdat_.resOther_.img[17];this.loadCnt_++;
			imgMax=this.apdat_.resOther_.img[18];this.loadCnt_++;
			imgGoodsStall=this.apdat_.resOther_.img[19];this.loadCnt_++;
			imgSignStall=this.apdat_.resOther_.img[20];this.loadCnt_++;
			imgSign=this.apdat_.resOther_.img[21];this.loadCnt_++;
			imgHeli=this.apdat_.resOther_.img[22];this.loadCnt_++;
			imgPilot=this.apdat_.resOther_.img[23];this.loadCnt_++;
			imgHeart=this.apdat_.resOther_.img[24];this.loadCnt_++;
			imgPaul=this.apdat_.resOther_.img[25];this.loadCnt_++;
			imgCheckBox[0]=this.apdat_.resOther_.img[26];this.loadCnt_++;
			imgCheckBox[1]=this.apdat_.resOther_.img[27];this.loadCnt_++;
			imgScout=this.apdat_.resOther_.img[28];this.loadCnt_++;
			imgButton=this.apdat_.resOther_.img[29];this.loadCnt_++;
			imgTab=this.apdat_.resOther_.img[30];this.loadCnt_++;
			
			
			// レコード
			if(this.apdat_.resRecord_!=null)
				this.apdat_.resRecord_.Dispose();
			this.apdat_.resRecord_=new ResourceManager(null, null, null, null, null, null, null);
			this.apdat_.resRecord_.Load (Storage.Read (3, false, "record.dat"), 3);

			// タイトル
			if(this.apdat_.resTitle_!=null)
				this.apdat_.resTitle_.Dispose();
			this.apdat_.resTitle_=new ResourceManager(null, null, null, null, null, null, null);
			this.apdat_.resTitle_.Load (Storage.Read (3, false, "title.dat"), 3);
			// The length of imgTitle decides how many title images are read, so the bundle must
			// hold at least that many.
			for(i=0; i<imgTitle.Length; i++)
			{
				imgTitle[i]=this.apdat_.resTitle_.img[i];this.loadCnt_++;
			}

			this.loadCnt_++;

			// SE
			if(this.apdat_.resSound_!=null)
				this.apdat_.resSound_.Dispose();
            this.apdat_.resSound_=null;// deleteAll呼ぶためresetする必要
			this.apdat_.resSound_=new ResourceManager(null, null, null, null, null, null, null);
			// Sound is loaded from a name in AppData.RSFILENAMESS instead of through Storage.Read
			// like the other bundles.
			this.apdat_.resSound_.Load (AppData.RSFILENAMESS[1][4], 3);
			for(i=0; i<AppData.BGM.Length; i++)
			{
				// BGM entries get SetLoop(-1) and sound type 0; the SE loop below gives only sound
				// type 1.
				this.apdat_.resSound_.sound[AppData.BGM[i]].SetLoop(-1);
				this.apdat_.resSound_.sound[AppData.BGM[i]].SetSoundType(0);
				this.loadCnt_++;
			}
			for(i=0; i<AppData.SE.Length; i++)
			{
				this.apdat_.resSound_.sound[AppData.SE[i]].SetSoundType(1);
				this.loadCnt_++;
			}

			// 文字列にアイコンを含める
			Graphics.SetAutoTextLayout (true);
			// Registers the first entry of the other bundle's seb list under the name "heart", so
			// that text drawn with auto layout can include it.
			TextLayout.AddPictograph("heart", this.apdat_.resOther_.seb[0], 0, 1, 0, 0, 0);					// ハート
			

			// テキスト
			JarInflater inflater=null;

			try
			{
				// The text files come from the first record of store 1, read as an archive; the
				// finally block below closes it whatever happens.
				inflater=new JarInflater (RecordStore.ReadRecord (1, 0));
				
				InputStream ui=null;
              
                try
                {
                    // Each text file is loaded as a string array into its own AppData field; a
                    // file that fails to load passes its exception up to Run.
                    AppData.zyuminTexts_ = StringUtil.LoadStringArray(inflater, "zyumin.txt", true);
                }
                finally{
                    if(ui!=null)
                        ui.Close();
                    ui=null;
                } // zyumin.txt
				this.loadCnt_++;

				try{AppData.eigyoTexts_=StringUtil.LoadStringArray (inflater, "eigyo.txt", true);}
				finally
				{
					if(ui!=null) ui.Close();
					ui=null;
				} // eigyo.txt
				this.loadCnt_++;

				try{AppData.themaTexts_=StringUtil.LoadStringArray (inflater, "thema.txt", true);}
				finally
				{
					if(ui!=null) ui.Close();
					ui=null;
				} // thema.txt
				this.loadCnt_++;

				try{AppData.goodsTexts_=StringUtil.LoadStringArray (inflater, "goods.txt", true);}
				finally
				{
					if(ui!=null) ui.Close();
					ui=null;
				} // goods.txt
				this.loadCnt_++;

				try{AppData.lessonTexts_=StringUtil.LoadStringArray (inflater, "lesson.txt", true);}
				finally
				{
					if(ui!=null) ui.Close();
					ui=null;
				} // lesson.txt
				this.loadCnt_++;

				try{AppData.syogomainTexts_=StringUtil.LoadStringArray (inflater, "syogomain.txt", true);}
				finally
				{
					if(ui!=null) ui.Close();
					ui=null;
				} // syogomain.txt
				this.loadCnt_++;

				try{AppData.syogosubTexts_=StringUtil.LoadStringArray (inflater, "syogosub.txt", true);}
				finally
				{
					if(ui!=null) ui.Close();
					ui=null;
				} // syogosub.txt
				this.loadCnt_++;

				try{AppData.recordTexts_=StringUtil.LoadStringArray (inflater, "record.txt", true);}
				finally
				{
					if(ui!=null) ui.Close();
					ui=null;
				} // record.txt
				this.loadCnt_++;

				try{AppData.liveTexts_=StringUtil.LoadStringArray (inflater, "live.txt", true);}
				finally
				{
					if(ui!=null) ui.Close();
					ui=null;
				} // live.txt
				this.loadCnt_++;

				try{AppData.bonusTexts_=StringUtil.LoadStringArray (inflater, "bonus.txt", true);}
				finally
				{
					if(ui!=null) ui.Close();
					ui=null;
				} // bonus.txt
				this.loadCnt_++;

				try{AppData.serviceTexts_=StringUtil.LoadStringArray (inflater, "service.txt", true);}
				finally
				{
					if(ui!=null) ui.Close();
					ui=null;
				} // service.txt
				this.loadCnt_++;

				try
				{
					ui=inflater.GetInputStream ("manual.txt");
					byte[] ar=StreamUtil.Read (ui);
					// Entries are separated by "|", and the part of each entry before its first
					// tab becomes the help item title.
					string[] wk=StringUtil.Split (JString.New (ar), "|");

					// ヘルプの項目
                    MyFormBase.THelpString = new string[wk.Length];
					AppData.manualTexts_=StringUtil.Split (JString.New (ar), "|");
					for(i=0; i<AppData.manualTexts_.Length; i++)
					{
						string[] ar2=StringUtil.Split(AppData.manualTexts_[i], "\t");
						MyFormBase.THelpString[i]=ar2[0];
					}
				} finally {
					if(ui!=null) ui.Close();
					ui=null;
				} // manual.txt
				this.loadCnt_++;

				// ニュース
                ui = null;
				try
				{
					ui=inflater.GetInputStream ("news.txt");
					byte[] ar=StreamUtil.Read (ui);
                    // Each "|" entry must have at least three tab-separated fields: a numeric
                    // type, a title and a body. Fewer fields or a non-numeric type throws and
                    // fails the whole load.
                    string[] wk = StringUtil.Split(JString.New(ar), "|");
					
					// ニュースの項目
					MyFormBase.NewsType=new int[wk.Length];
					MyFormBase.NewsTitle=new string[wk.Length];
					MyFormBase.NewsText=new string[wk.Length];
					NewsMax++;
					for(i=0; i<wk.Length; i++)
					{
						string[] ar2=StringUtil.Split(wk[i], "\t");
						MyFormBase.NewsType[i]=JInteger.ParseInt(ar2[0]);
						MyFormBase.NewsTitle[i]=ar2[1];
						MyFormBase.NewsText[i]=ar2[2];
					}
				} finally {
					if(ui!=null) ui.Close();
					ui=null;
				} // news.txt
				this.loadCnt_++;
			}
			finally
			{
				// Closes the archive on both success and failure.
				if(inflater!=null)
					inflater.Close();
				inflater=null;
			}

			// Runs only after all resources and texts are in place.
			GameForm.NewGamePara ();


			if(Config.PRINT)
			{
				Log.Info("BootForm_Load_FINISH",null);
				Log.Info("読み込み="+this.loadCnt_+"/"+this.loadMax_, null);
			}
		}
		
		/// <summary>
		/// ネットから最高収益を取得
		/// </summary>
		public void UpdateScoreFromNetwork()
		{
			// Takes the second line of the score reply and reads its first comma-separated field;
			// for example, "ok\n1500,x" gives 1500.
			byte[] ar=this.apdat_.CgiGetScore("0");
			string wk=StringUtil.Split(JString.New(ar), "\n")[1];
			
			string[] wk2=StringUtil.Split(wk, ",");
          
			// An empty or zero first field clears both score slots; any other value is stored in
			// both slots together with a label string.
			if(wk2[0].Length==0 || JLong.ParseLong(wk2[0])==0)
			{
				apdat_.sysSave_.lngs[0]=0;
				apdat_.sysSave_.lngs[1]=0;
			}
			else
			{
				long hightest;
				hightest=JLong.ParseLong(wk2[0]);
				apdat_.sysSave_.lngs[0]=hightest;
				apdat_.sysSave_.lngs[1]=hightest;
				apdat_.sysSave_.strs[0]=LT("[以前のスコア]");
			}
			apdat_.SaveSystem();
		}

		/// <summary>
		/// ハッシュコードを返す
		/// </summary>
		/// <returns></returns>
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
	}
}
