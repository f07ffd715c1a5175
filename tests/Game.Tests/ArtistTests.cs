/*
 * Checks the artist screens and the rules behind them in two ways. The scripted tests run the
 * whole program through GameHost from the hired state and match the screen text it prints. The
 * others set MyFormBase statics directly, call one game method and read the statics back. Hour and
 * Close drive the in-process ones: Hour steps the office clock into a chosen hour and returns the
 * talk it opened, and Close presses SELECT until that talk or picture is gone. The statics and the
 * Canvas instance are shared, so every simulated key press is released and zeroed afterwards.
 */
using static Game.Tests.GameHost;
using bririlin.unity.ui;
using form;

namespace Game.Tests;

public class ArtistTests
{
	// Menu 所属 → the artist's row → 3 アーティスト情報.
	static readonly string Info = Hired + "key SOFT2\nwait 30\nkey SELECT\nwait 30\nkey SELECT\nwait 30\n";

	[Fact]
	public void RosterInfoAndDetail()
	{
		// Four snapshots in order: the roster, info page 1, the detail screen that SOFT1 opens
		// from it, and the screen of the detail row two DOWNs below.
		string output = Play(Hired + "key SOFT2\nwait 30\nkey SELECT\nwait 30\nscreen\nkey SELECT\nwait 30\nscreen\n"
			+ "key SOFT1\nwait 30\nscreen\nkey DOWN\nwait 5\nkey DOWN\nwait 5\nkey SELECT\nwait 30\nscreen\n");
		Assert.Contains("ｼｽﾃﾑ\n春川ミナ\n戻る", output);
		Assert.Contains("アーティスト情報 1/2\n春川ミナ 17歳\nレッスンする", output);
		Assert.Contains("アーティスト詳細\n春川ミナ 17歳\n在籍", output);
		// 過去作品 (47) needs a release first.
		Assert.Contains("まだ春川ミナさんは一曲も発売", output);
	}

	[Fact]
	public void LessonsCostMoneyAndEnergyUntilTheArtistRefuses()
	{
		string lesson = "key SELECT\nwait 300\nkey SELECT\nwait 30\n";
		// The first lesson gets the same 300 frames as the lesson string: 30 before its screen and
		// 270 after it.
		string output = Play(Info + "key SELECT\nwait 30\nscreen\nkey SELECT\nwait 30\nscreen\n" + "wait 270\nkey SELECT\nwait 30\nscreen\n"
			+ lesson + "key SELECT\nwait 30\nscreen\n");
		Assert.Contains("レッスン一覧 1/1\n気力\n30\n費用\n-15", output);
		Assert.Contains("595\n", output);
		Assert.Contains("レッスン中\n春川ミナさん\nﾎﾞｲｽﾄﾚｰﾆﾝｸﾞ中", output);
		// The energy left after the first lesson: the 30 shown on the list, less the 15 it used.
		Assert.Contains("気力\n15\n", output);
		// The third lesson finds 1 energy of the 15 it needs.
		Assert.Contains("590\n", output);
		// The funds go to 595 after the first lesson and 590 after the second; a third charge
		// would show 585, so its absence shows the refused lesson cost nothing.
		Assert.DoesNotContain("585\n", output);
		Assert.Matches("休ませて下さい|休息を頂きたいです", output);
	}

	[Fact]
	public void ASalesJobPaysItsFeeAndUsesEnergy()
	{
		string output = Play(Info + "key DOWN\nwait 5\nkey SELECT\nwait 30\nscreen\nkey SELECT\nwait 200\nscreen\n"
			+ "key SELECT\nwait 30\nkey SELECT\nwait 30\nkey SELECT\nwait 30\nscreen\n");
		Assert.Contains("ビラ配り\n1万円\n路上ライブ", output);
		Assert.Contains("ビラ配りの仕事", output);
		Assert.Contains("報酬 1万円", output);
		// 601 is the funds once the job's 1万円 fee is paid in, and 気力 20 shows the job used 10 of
		// the 30 energy.
		Assert.Contains("601\n", output);
		Assert.Contains("気力\n20\n", output);
	}

	[Fact]
	public void ThePathChanges()
	{
		// RIGHT turns to page 2 of the info menu and SELECT opens its first row, the path choice;
		// DOWN then SELECT picks the second path.
		string output = Play(Info + "key RIGHT\nwait 5\nkey SELECT\nwait 30\nkey DOWN\nwait 5\nkey SELECT\nwait 100\nscreen\n"
			+ "key SELECT\nwait 30\nscreen\n");
		Assert.Contains("目指す道を変更\n歌姫への道\nLv.1「歌うたい」", output);
		Assert.Contains("『歌姫』への道を目指すことに", output);
	}

	[Fact]
	public void TheLabelAuditionChargesItsFeeAndGivesAResult()
	{
		// Page 2, second row is the audition; its fee takes the funds from 600 to 590.
		string output = Play(Info + "key RIGHT\nwait 5\nkey DOWN\nwait 5\nkey SELECT\nwait 30\nkey SELECT\nwait 30\nscreen\n"
			+ "key SELECT\nwait 600\nkey SELECT\nwait 30\nscreen\n");
		Assert.Contains("590\n", output);
		Assert.Contains("緊張しますが日頃のレッスンを", output);
		// Any of the four result texts passes, so the outcome roll does not decide the test.
		Assert.Matches("合格おめでとう|本来の実力|緊張しすぎ|せっかくの機会", output);
	}

	[Fact]
	public void TheArtistIsRenamed()
	{
		string output = Play(Info + "key RIGHT\nwait 5\nkey UP\nwait 5\nkey UP\nwait 5\nkey SELECT\nwait 30\nkey SELECT\nwait 30\n"
			+ "key LEFT\nwait 5\nkey SELECT\nwait 30\ntype 星野アイ\nwait 30\nscreen\n");
		// The stub panel prints its title and the current name; the script's type line answers it,
		// and the talk repeats the new name.
		Assert.Contains("[panel] 新しい芸名: 春川ミナ", output);
		Assert.Contains("星野アイですか…", output);
	}

	[Fact]
	public void TheArtistRetiresAndTheSlotIsFree()
	{
		// The retire row is one UP from the first on page 2; the snapshots show the confirm
		// question, then the notice and the freed slot's recruit row in the office.
		string output = Play(Info + "key RIGHT\nwait 5\nkey UP\nwait 5\nkey SELECT\nwait 30\nkey SELECT\nwait 30\nscreen\n"
			+ "key LEFT\nwait 5\nkey SELECT\nwait 30\nkey SELECT\nwait 30\nkey SELECT\nwait 30\nscreen\n");
		Assert.Contains("本当に引退させますか", output);
		Assert.Contains("春川ミナさんが引退しました。", output);
		Assert.Contains("新人を募集出来ます", output);
	}

	[Fact]
	public void AJobsFanGainIsCappedAtItsMaximum()
	{
		// Places artist 2 in unit 7, whose popularity cells CallNinkiUp raises.
		MyFormBase.HumanZyumin[2] = 7;
		MyFormBase.ZyuminNinki[7][0][0] = 95;
		MyFormBase.ZyuminNinki[7][1][0] = 120;
		MyFormBase.ZyuminNinki[7][0][1] = 10;
		MyFormBase.CallNinkiUp(2, 10, 10, 100, 100, 5, 0, 0, 100, 0, 0, 0, 0, 0, 0, 0, 0);
		Assert.Equal(5, MyFormBase.NinkiHenka[0][0]);   // 95 + 10 capped at 100
		Assert.Equal(0, MyFormBase.NinkiHenka[1][0]);   // already over its max
		Assert.Equal(5, MyFormBase.NinkiHenka[2][0]);   // max 0: no cap
		Assert.Equal(0, MyFormBase.NinkiHenka[0][1]);
	}

	[Fact]
	public void LastYearsFansAreTheArtistsOwn()
	{
		MyFormBase.font_ = new Font(12);
		MyFormBase.ZyuminEnabled[9] = 3;
		MyFormBase.ZyuminHuman[9] = 1;
		// a % 4 and a / 4 walk all 8 cells of 4 rows by 2 columns (a = 5 is [1][1]), so after the
		// next line unit 9's total is 40.
		for (int a = 0; a < 8; a++)
			MyFormBase.ZyuminNinki[9][a % 4][a / 4] = 0;
		MyFormBase.ZyuminNinki[9][0][0] = 40;
		// Artist 1 owns unit 9, and its last-year figure equals that 40, which DrawNinki reports
		// as 同じ.
		MyFormBase.HumanKakoNinki[1] = 40;
		MyFormBase.HumanKakoNinki[3] = 0;
		var g = new Graphics();
		MyFormBase.DrawNinki(g, 0, 9);
		Assert.Contains("同じ", g.GetTexts());
	}

	[Fact]
	public void TheRenewalTogglesTheListedLesson()
	{
		MyFormBase.font_ = new Font(12);
		var form = new SubForm(9);
		form.Init();
		MyFormBase.ModeForm = 34;
		MyFormBase.List[0] = 0;
		MyFormBase.List[1] = 4;
		MyFormBase.ListMax = 2;
		MyFormBase.FormY = 0;
		// Cursor row StatusY 1 with FormY 0 points at List[1], lesson 4, so the toggle must land
		// on LessonKeiyaku[4] and leave index 1 alone.
		MyFormBase.StatusY = 1;
		MyFormBase.LessonKeiyaku[1] = 0;
		MyFormBase.LessonKeiyaku[4] = 0;
		Canvas.GetInstance().SetKeyState(Canvas.KEY_RIGHT);
		form.Update3();
		// Released and zeroed so the held RIGHT does not carry into later tests that share the
		// Canvas instance.
		Canvas.GetInstance().ReleaseKeys();
		Canvas.GetInstance().SetKeyState(0);
		Assert.Equal(1, MyFormBase.LessonKeiyaku[4]);
		Assert.Equal(0, MyFormBase.LessonKeiyaku[1]);
	}

	// Runs the office clock into the hour at pct% of the day step (MainProcess then runs the event it queued); the talk it opened.
	static string Hour(GameForm game, int pct)
	{
		// Clears the events and talk lines of earlier calls, so an empty return means this hour
		// opened no talk.
		Array.Clear(MyFormBase.EventMode);
		Array.Fill(MyFormBase.KaiwaLine, "");
		MyFormBase.EventMax = MyFormBase.ModeForm = 0;
		// One hour short of the target, so the single step of MainProcess(1) enters it: with a day
		// width of 200, pct 45 sets 89.
		MyFormBase.TimeHour = MyFormBase.TimeDayWidth * pct / 100 - 1;
		game.MainProcess(1);
		return string.Concat(MyFormBase.KaiwaLine);
	}

	// Presses SELECT on a talk (14, SubForm.Update2) or an event picture (25, Update3) until it closes.
	static void Close(SubForm form, int mode)
	{
		// At most 30 presses, ending as soon as ModeForm leaves mode; the key is cleared after
		// each press.
		for (int n = 0; n < 30 && MyFormBase.ModeForm == mode; n++)
		{
			MyFormBase.EventTextTime = 17;
			Canvas.GetInstance().SetKeyState(Canvas.KEY_A);
			if (mode == 14)
				form.Update2();
			else
				form.Update3();
			Canvas.GetInstance().ReleaseKeys();
			Canvas.GetInstance().SetKeyState(0);
		}
	}

	[Fact]
	public void FallingMotivationWarnsOnceAndAtZeroTheArtistRetires()
	{
		GameForm game = GameState.StartOffice();
		MyFormBase.ZyuminIndex = 0;
		int h = MyFormBase.AddHuman(0, 0);
		MyFormBase.HumanYarukiNow[h] = 20;
		Assert.Contains("ぼんやりと引退を考えている", Hour(game, 45));
		// The same motivation a second time opens no talk, so the warning comes once.
		Assert.Equal("", Hour(game, 45));
		MyFormBase.HumanYarukiNow[h] = 0;
		Assert.Contains("燃え尽き", Hour(game, 45));
		SubForm form = new SubForm(9);
		form.Init();
		// Closing the burnout talk retires the artist, which disables its slot.
		Close(form, 14);
		Assert.Equal(0, MyFormBase.HumanEnabled[h]);
	}

	[Fact]
	public void ARetiredArtistTakesOnlyItsOwnUnitAndItsSlotComesBackWithoutItsPopularity()
	{
		GameForm game = GameState.StartOffice();
		MyFormBase.ZyuminIndex = 0;
		int first = MyFormBase.AddHuman(0, 0);
		for (int a = 0; a < 8; a++)
			MyFormBase.ZyuminNinki[1][a % 4][a / 4] = MyFormBase.ZyuminNinki[2][a % 4][a / 4] = 30;
		MyFormBase.ZyuminIndex = 1;
		int second = MyFormBase.AddHuman(1, 0);
		MyFormBase.UnitZyumin[first][0] = 5;
		MyFormBase.UnitZyumin[second][0] = 6;
		// The second retires while the first is the selected artist.
		MyFormBase.ArtistIndex = 0;
		MyFormBase.DelHuman(second);
		// Only the retired artist's unit entry is reset to -1; the selected first artist keeps 5.
		Assert.Equal((5, -1), (MyFormBase.UnitZyumin[first][0], MyFormBase.UnitZyumin[second][0]));
		// The next hire takes the freed slot, and last year's popularity is its own 8 x 30.
		MyFormBase.ZyuminIndex = 2;
		Assert.Equal(second, MyFormBase.AddHuman(2, 0));
		Assert.Equal(240, MyFormBase.HumanKakoNinki[second]);
		// At the turn of the year this year's popularity replaces it.
		MyFormBase.ZyuminNinki[2][0][0] += 60;
		// Day 47 is the last before the year turns; the 100% hour steps it to 48, and 240 + 60 =
		// 300.
		MyFormBase.TimeDay = 47;
		Hour(game, 100);
		Assert.Equal((48, 300), (MyFormBase.TimeDay, MyFormBase.HumanKakoNinki[second]));
	}

	[Fact]
	public void AtFourYearsABonusIsOfferedAndYesPaysItAndKeepsTheArtist()
	{
		GameForm game = GameState.StartOffice();
		MyFormBase.ZyuminIndex = 0;
		int h = MyFormBase.AddHuman(0, 0);
		// 48 months of membership is the four-year mark that brings the offer.
		MyFormBase.ZyuminSyozokuMonth[0] = 48;
		MyFormBase.TimeDay = 3;
		MyFormBase.Shikin = 10000;
		MyFormBase.ZyuminCDAllHanbai[0] = 1200000;
		MyFormBase.HumanYarukiNow[h] = 50;
		Assert.Contains("ボーナスを与えて引き止めますか", Hour(game, 46));
		SubForm form = new SubForm(9);
		form.Init();
		Close(form, 14);
		// Closing the talk leaves the yes/no picture (25) with yes (0) chosen and a bonus of 2000.
		Assert.Equal((25, 1, 0, 2000), (MyFormBase.ModeForm, MyFormBase.EventActionMode, MyFormBase.EventYesNo, MyFormBase.EventBonus));
		Close(form, 25);
		// Closing the picture pays it: 10000 - 2000 = 8000, motivation rises from 50 to 58, and
		// the artist stays enabled.
		Assert.Equal((8000, 58, 1), (MyFormBase.Shikin, MyFormBase.HumanYarukiNow[h], MyFormBase.HumanEnabled[h]));
		// Once per mark: the next month end brings no second offer.
		Assert.Equal("", Hour(game, 46));
	}
}
