/*
 * Central singleton for the app: it holds the three forms, the resource managers and two SaveData
 * blocks, and provides shared drawing, key, BGM, record store and server helpers. Start builds all
 * forms and shows the boot form first. System data lives in record 0 of store 0. Each save slot
 * uses its own store, with record 0 for the normal save and record 1 for the suspend save. Every
 * record holds a SaveData block followed by the GameForm serialization, so each writer and reader
 * must use the same order and array sizes. SaveGame also updates the slot's date, name and money
 * in sysSave_ and then rewrites the system record.
 */
using System;
using System.Text;
using java.io;
using bririlin.common.cfg;
using bririlin.unity.form;
using bririlin.unity.io;
using bririlin.unity.ui;
using bririlin.unity.util;
using form;

/*
 アプリケーション本体
*/

namespace main
{
	public class AppData
	{
		/**
		 アプリのバージョン
		*/
		public const int APPLI_VERSION = 100;

		/**
		 サウンド番号(BGM / SE)
		*/
		public static readonly int[] BGM = { 0, 1, 2, 3, 4, 5, 6, 7, 8 };
		/// <summary>
		/// PlayBgm maps a BGM number through BGM to an index into resSound_.sound. SE continues
		/// that numbering from 9.
		/// </summary>
		public static readonly int[] SE = { 9, 10, 11, 12, 13, 14, 15, 16, 17, 18, 19, 20, 21 };

		/**
		 リソースファイル名 [0]:画像 [1]:その他
		*/
		public static readonly string[][] RSFILENAMESS = new string[][]
		{
			new string[] { "load.dat", "com.dat", "comtouch.dat", "num.dat", "title.dat" },
			new string[] { "effect.dat", "event.dat", "other.dat", "record.dat", "sound.dat" },
		};

		/**
		 ダウンロードするファイル(レコードストア1に順に保存)
		*/
		public static readonly string[] strDatFileName_ = { "data.jar" };

		/**
		 ソフトキー名と、その名前が出るソフトキー
		*/
		public static readonly string[] softLabels_ = { "", "", "", "戻る", "", "", "", "情報", "メニュー", "", "", "正式版" };
		/// <summary>
		/// Parallel to softLabels_: IsPushSoftLabel ORs the entry at the same index into the key
		/// mask, so an entry of 0 adds no key bits.
		/// </summary>
		private static readonly int[] softKeys_ = { 0, 0, 0, Canvas.KEY_B, 0, 0, 0, Canvas.Key.Option, Canvas.KEY_B, 0, 0, Canvas.Key.Option };

		public static readonly int DEF_COLOR_BLACK = Graphics.GetColorOfRGB(30, 30, 30);

		/**
		 数字画像の文字の並び
		*/
		private const string NUM_CHARS = "0123456789>";

		/**
		 レコードストア 0:システム 1:ダウンロード 2～:セーブスロット(0:通常 1:中断)
		*/
		private const int RS_SYSTEM = 0;
		private const int RS_DOWNLOAD = 1;
		/// <summary>
		/// Slot s maps to store RS_SLOT + s, so slots 0 and 1 use stores 2 and 3.
		/// </summary>
		private const int RS_SLOT = 2;
		/// <summary>
		/// Matches the sysSave_ layout, where dates sit at 6+slot and 8+slot, indices 6 to 9.
		/// </summary>
		private const int SLOT_MAX = 2;

		private const string URL_CGI = GameDefines.URL_SITE + "cgi/";

		// テキストデータ
		public static string[] zyuminTexts_;
		public static string[] eigyoTexts_;
		public static string[] themaTexts_;
		public static string[] goodsTexts_;
		public static string[] lessonTexts_;
		public static string[] syogomainTexts_;
		public static string[] syogosubTexts_;
		public static string[] recordTexts_;
		public static string[] liveTexts_;
		public static string[] bonusTexts_;
		public static string[] serviceTexts_;
		public static string[] manualTexts_;

		public static bool versionVisible_ = true;
		/// <summary>
		/// Set by LoadGame and read by SaveGame; NewGame does not change it.
		/// </summary>
		public static int currentSaveSlot_ = 0;

		/// <summary>
		/// Created on the first GetInstance call and reused afterwards.
		/// </summary>
		private static AppData instance_ = null;

		// フォーム
		public BootForm frmBoot_ = null;
		public TitleForm frmTitle_ = null;
		public GameForm frmGame_ = null;

		// リソース
		public ResourceManager resCom_ = null;
		public ResourceManager resComTouch_ = null;
		public ResourceManager resNum_ = null;
		public ResourceManager resEffect_ = null;
		public ResourceManager resEvent_ = null;
		public ResourceManager resFloor_ = null;
		public ResourceManager resHall_ = null;
		public ResourceManager resHuman_ = null;
		public ResourceManager resInside_ = null;
		public ResourceManager resLiveHall_ = null;
		public ResourceManager resLiveHuman_ = null;
		public ResourceManager resOther_ = null;
		public ResourceManager resRecord_ = null;
		public ResourceManager resTitle_ = null;
		public ResourceManager resSound_ = null;

		/**
		 システムデータ
		 ints 0:バージョン 1:フラグ 2:BGM音量 3:SE音量 4:登録までの起動回数 6+slot:通常セーブ日付
		      8+slot:中断セーブ日付(-1:なし) 10:最後のスロット 11:高速解禁 12 13:日本以外
		 lngs 0,1:最高収益
		 strs 0:スコア名 2+slot/4+slot:通常セーブの事務所名/資金 6+slot/8+slot:中断の事務所名/資金
		*/
		public SaveData sysSave_ = null;

		/**
		 ゲームデータ ints 1:高速 3:描画優先 lngs 0:資金 strs 0:名前
		*/
		public SaveData save_ = null;

		/// <summary>
		/// -1 means no BGM is playing; PlayBgm keeps this in step with the track it started.
		/// </summary>
		private int bgm_ = -1;

		public static AppData GetInstance()
		{
			if (instance_ == null)
			{
				instance_ = new AppData();
			}
			return instance_;
		}

		/// <summary>
		/// 起動
		/// </summary>
		public void Start()
		{
			this.frmBoot_ = new BootForm();
			this.frmTitle_ = new TitleForm();
			this.frmGame_ = new GameForm();
			// The forms are built once here, so later form changes reuse these same instances.
			FormManager.GetInstance().ChangeCurrentForm(this.frmBoot_, false);
		}

		public static int Clamp(int value, int min, int max)
		{
			if (value < min)
			{
				return min;
			}
			if (value > max)
			{
				return max;
			}
			return value;
		}

		/// <summary>
		/// 3桁区切り
		/// </summary>
		public static string CommaSeparate(long value)
		{
			string str = value.ToString();
			// For a negative value, index 0 holds '-', so no comma may be inserted right after it.
			int top = (value < 0) ? 1 : 0;
			StringBuilder sb = new StringBuilder(str);
			// Inserting from the right keeps the lower indices valid: 1234567 gets a comma at 4
			// and then at 1, giving "1,234,567"; -123456 gets only "-123,456" because i = 1 is not
			// above top.
			for (int i = str.Length - 3; i > top; i -= 3)
			{
				sb.Insert(i, ',');
			}
			return sb.ToString();
		}

		public static void DrawString(Graphics g, string str, float x, float y, int color, int anchor, int size)
		{
			g.PushFont(size);
			g.SetColor(color);
			g.DrawString(str, x, y, anchor);
			g.PopFont();
		}

		/// <summary>
		/// 数字画像で描画(画像は NUM_CHARS の順に同じ幅で並ぶ)
		/// </summary>
		public void DrawNumImage(Graphics g, int id, long num, int x, int y, int space, int anchor)
		{
			DrawNumImage(g, id, string.Empty, num, string.Empty, x, y, space, anchor);
		}

		public void DrawNumImage(Graphics g, int id, string head, long num, string tail, int x, int y, int space, int anchor)
		{
			Image img = this.resNum_.img[id];
			string str = head + num + tail;
			// The number image holds the 11 NUM_CHARS glyphs at equal widths, so one cell is a
			// twelfth less than... one eleventh of the width.
			int w = img.GetWidth() / NUM_CHARS.Length;
			int h = img.GetHeight();
			// Total drawn width: 3 characters with w 10 and space 2 give 3*12-2 = 34, so CENTER
			// moves x left by 17.
			int all = str.Length * (w + space) - space;
			if ((anchor & Graphics.CENTER) != 0)
			{
				x -= all / 2;
			}
			else if ((anchor & Graphics.RIGHT) != 0)
			{
				x -= all;
			}
			for (int i = 0; i < str.Length; i++)
			{
				// A character missing from NUM_CHARS, such as '-' or any head or tail letter,
				// draws nothing but still advances x by one cell.
				int c = NUM_CHARS.IndexOf(str[i]);
				if (c >= 0)
				{
					g.DrawImage(img, x, y, c * w, 0, w, h);
				}
				x += w + space;
			}
		}

		/// <summary>
		/// コマンドボタン描画(yは上端)
		/// </summary>
		public void DrawCommand(Graphics g, string str, int x, int y, int anchor, bool select, int size, bool cursor, FormBase form, int frame)
		{
			g.PushFont(size);
			// 16 pixels of horizontal padding; the height is the font size plus 3 above and 3
			// below the text.
			int w = g.StringWidth(str) + 16;
			int h = size + 6;
			if ((anchor & Graphics.CENTER) != 0)
			{
				x -= w / 2;
			}
			else if ((anchor & Graphics.RIGHT) != 0)
			{
				x -= w;
			}
			g.SetColor(select ? Graphics.GetColorOfRGB(254, 255, 71) : Graphics.GetColorOfRGB(230, 230, 230));
			g.FillRect(x, y, w, h);
			g.SetColor(Graphics.GetColorOfRGB(60, 100, 200));
			g.DrawRect(x, y, w, h);
			g.SetColor(Graphics.GetColorOfRGB(7, 7, 7));
			g.DrawString(str, x + w / 2, y + 3, Graphics.CENTER);
			g.PopFont();
			// The cursor sprite is drawn only when the given form is on top. frame % 20 / 5 bobs
			// it 0 to 3 pixels right; frame 13 gives 2.
			if (cursor && IsTopForm(form))
			{
				this.resCom_.seb[1].Draw(g, x + w - 4 + frame % 20 / 5, y + h / 2, this.resCom_.img, -1);
			}
		}

		/// <summary>
		/// left～right を count 等分(間隔 space)した index 番目の左右端
		/// </summary>
		public int[] GetEvenlyDivisionArea(int left, int right, int count, int index, int space)
		{
			// Integer division leaves any remainder at the right end: 0..100, count 3, space 5
			// gives w 30, and index 2 gives {70, 100}. count must be positive.
			int w = (right - left - space * (count - 1)) / count;
			int x = left + index * (w + space);
			return new int[] { x, x + w };
		}

		/// <summary>
		/// ソフトキー名 label のキー(と keys)が押されたか
		/// </summary>
		public bool IsPushSoftLabel(int label, int keys = 0)
		{
			// label indexes softKeys_, so it must be 0 to 11.
			return Canvas.GetInstance().CheckKeyPulse(softKeys_[label] | keys);
		}

		public bool IsTopForm(FormBase form)
		{
			return FormManager.GetInstance().GetTopForm() == form;
		}

		public void PlayBgm(int index)
		{
			// Asking for the current track again does not restart it.
			if (index == this.bgm_)
			{
				return;
			}
			if (this.bgm_ >= 0)
			{
				this.resSound_.sound[BGM[this.bgm_]].Stop();
			}
			this.bgm_ = index;
			// A negative index only stops the current track and leaves bgm_ negative.
			if (index >= 0)
			{
				this.resSound_.sound[BGM[index]].Play();
			}
		}

		//--------------------------------------------
		// セーブデータ
		//--------------------------------------------

		public void InitSystemSaveData()
		{
			// These sizes must equal those in LoadSystem, because SaveData.Read fills its own
			// array lengths. Volumes start at 3, and -1 marks both date entries of each slot as
			// empty.
			this.sysSave_ = new SaveData(16, 2, 10);
			this.sysSave_.ints[0] = APPLI_VERSION;
			this.sysSave_.ints[2] = 3;
			this.sysSave_.ints[3] = 3;
			for (int i = 0; i < SLOT_MAX; i++)
			{
				this.sysSave_.ints[6 + i] = -1;
				this.sysSave_.ints[8 + i] = -1;
			}
		}

		/// <summary>
		/// システムデータ読込(無ければfalse)
		/// </summary>
		public bool LoadSystem()
		{
			InputStream var_is = null;
			try
			{
				var_is = new ByteArrayInputStream(RecordStore.ReadRecord(RS_SYSTEM, 0));
				SaveData sys = new SaveData(16, 2, 10);
				// Returns false for an unused record, and false as well when any read throws.
				if (!sys.Read(var_is))
				{
					return false;
				}
				// Reads the rest of the same stream, so it must follow the SaveData block just as
				// SaveSystem writes it.
				GameForm.Deserialize_sys(var_is);
				// sysSave_ is replaced only after both reads succeed, so a failed load keeps the
				// current data.
				this.sysSave_ = sys;
				return true;
			}
			catch (Exception ex)
			{
				if (Config.PRINT)
				{
					Log.Info(ex);
				}
				return false;
			}
			finally
			{
				if (var_is != null)
					var_is.Close();
			}
		}

		public void SaveSystem()
		{
			ByteArrayOutputStream os = new ByteArrayOutputStream();
			this.sysSave_.Write(os);
			// This order must match LoadSystem.
			GameForm.Serialize_sys(os);
			WriteRecord(RS_SYSTEM, 0, os.ToByteArray());
		}

		public void NewGame(string name)
		{
			GameForm.NewGamePara();
			// Sizes must match LoadGame's SaveData(4, 1, 1).
			this.save_ = new SaveData(4, 1, 1);
			this.save_.ints[3] = 1;
			this.save_.lngs[0] = MyFormBase.Shikin;
			this.save_.strs[0] = name;
		}

		public void LoadGame(int slot, bool suspend)
		{
			// Unlike LoadSystem, read failures here propagate to the caller.
			InputStream var_is = new ByteArrayInputStream(RecordStore.ReadRecord(RS_SLOT + slot, suspend ? 1 : 0));
			try
			{
				SaveData save = new SaveData(4, 1, 1);
				if (!save.Read(var_is))
				{
					throw new System.IO.IOException("no save data in slot " + slot);
				}
				// A save that breaks off part-way must not leave its half-read state for the next game.
				ByteArrayOutputStream before = new ByteArrayOutputStream();
				// An in-memory snapshot taken in the same format lets the catch below restore the
				// exact prior state.
				GameForm.Serialize(before);
				try
				{
					GameForm.Deserialize(var_is);
				}
				catch
				{
					GameForm.Deserialize(new ByteArrayInputStream(before.ToByteArray()));
					throw;
				}
				// save_, the current slot and ints[10] change only after a full load. sysSave_ is
				// not written to storage here.
				this.save_ = save;
			}
			finally
			{
				var_is.Close();
			}
			currentSaveSlot_ = slot;
			this.sysSave_.ints[10] = slot;
		}

		/// <summary>
		/// 現在のスロットへセーブし、タイトル用の日付・事務所名・資金を記録
		/// </summary>
		public void SaveGame(bool suspend = false)
		{
			int slot = currentSaveSlot_;
			// Copies the current money into the save block before it is serialized.
			this.save_.lngs[0] = MyFormBase.Shikin;
			ByteArrayOutputStream os = new ByteArrayOutputStream();
			this.save_.Write(os);
			GameForm.Serialize(os);
			WriteRecord(RS_SLOT + slot, suspend ? 1 : 0, os.ToByteArray());

			int day = MyFormBase.TimeDay;
			// Encodes the day as year*10000 + month*100 + quarter, with 48 days per year and 4 per
			// month: day 100 gives 3, 2, 1, that is 30201.
			this.sysSave_.ints[(suspend ? 8 : 6) + slot] = (day / 48 + 1) * 10000 + (day / 4 % 12 + 1) * 100 + (day % 4 + 1);
			// Written after the slot record, so a failing WriteRecord throws before the title info
			// changes.
			this.sysSave_.strs[(suspend ? 6 : 2) + slot] = MyFormBase.OfficeName;
			this.sysSave_.strs[(suspend ? 8 : 4) + slot] = "" + MyFormBase.Shikin;
			this.sysSave_.ints[10] = slot;
			SaveSystem();
		}

		private static void WriteRecord(int store, int index, byte[] data)
		{
			RecordStore rs = null;
			try
			{
				rs = RecordStore.OpenRecordStore(store);
				// Pads the store up to index, so a first suspend save (index 1) in a new store
				// also creates record 0.
				while (rs.GetNumRecords() <= index)
				{
					rs.AddRecord(0);
				}
				rs.SetRecord(index, data);
			}
			finally
			{
				if (rs != null)
					rs.CloseRecordStore();
			}
		}

		/// <summary>
		/// ダウンロードデータを消して次の起動で取り直す
		/// </summary>
		public void ResourceReDownload()
		{
			// Only store 1 is removed; system and slot stores stay.
			RecordStore.DeleteRecordStore(RS_DOWNLOAD);
		}

		//--------------------------------------------
		// 通信
		//--------------------------------------------

		public byte[] CgiRegist(string userId, string score)
		{
			// Parameters are joined into a single query string without encoding.
			return GameServer.Request(URL_CGI + "regist.cgi", "id=" + userId + "&score=" + score + "&ver=" + APPLI_VERSION);
		}

		public byte[] CgiGetScore(string userId)
		{
			return GameServer.Request(URL_CGI + "score.cgi", "id=" + userId);
		}

		public byte[] PhpDlFile2(string dir, string name)
		{
			// A null dir sends the bare file name; otherwise dir/name.
			return GameServer.Request(GameDefines.URL_SITE + "php/dl2.php", "file=" + ((dir == null) ? name : dir + "/" + name));
		}

		public string GetHttpErrorText()
		{
			// -1 is treated as no connection at all; any other code is shown through the <0>
			// placeholder.
			int code = Http.GetErrorCode();
			if (code == -1)
			{
				return MyFormBase.LT("サーバーに接続できませんでした。通信環境を確認してください。");
			}
			return MyFormBase.LT("通信エラーが発生しました(<0>)", code);
		}

		/*
		 セーブデータの数値と文字列
		*/
		public class SaveData
		{
			public int[] ints;
			public long[] lngs;
			public string[] strs;

			public SaveData(int intMax, int lngMax, int strMax)
			{
				this.ints = new int[intMax];
				this.lngs = new long[lngMax];
				this.strs = new string[strMax];
				// Strings start empty, so writing a fresh block never needs the null fallback.
				for (int i = 0; i < strMax; i++)
				{
					this.strs[i] = string.Empty;
				}
			}

			public void Write(OutputStream os)
			{
				// Each array is written with its length first, then its items.
				StreamUtil.WriteInt(os, this.ints.Length);
				for (int i = 0; i < this.ints.Length; i++)
				{
					StreamUtil.WriteInt(os, this.ints[i]);
				}
				StreamUtil.WriteInt(os, this.lngs.Length);
				for (int i = 0; i < this.lngs.Length; i++)
				{
					StreamUtil.WriteLong(os, this.lngs[i]);
				}
				StreamUtil.WriteInt(os, this.strs.Length);
				for (int i = 0; i < this.strs.Length; i++)
				{
					// A null string is written as empty, so it reads back as empty and not as
					// null.
					StreamUtil.WriteString(os, this.strs[i] ?? string.Empty);
				}
			}

			/// <summary>
			/// 読込(ゼロ埋めの未使用レコードならfalse)
			/// </summary>
			public bool Read(InputStream var_is)
			{
				// A zero first count marks an unused record; otherwise the count is not compared
				// with ints.Length.
				if (StreamUtil.ReadInt(var_is) == 0)
				{
					return false;
				}
				for (int i = 0; i < this.ints.Length; i++)
				{
					this.ints[i] = StreamUtil.ReadInt(var_is);
				}
				// The stored lengths are skipped and this object's sizes are used, so reader and
				// writer must be built with the same sizes.
				StreamUtil.ReadInt(var_is);
				for (int i = 0; i < this.lngs.Length; i++)
				{
					this.lngs[i] = StreamUtil.ReadLong(var_is);
				}
				StreamUtil.ReadInt(var_is);
				for (int i = 0; i < this.strs.Length; i++)
				{
					this.strs[i] = StreamUtil.ReadString(var_is);
				}
				return true;
			}
		}
	}
}
