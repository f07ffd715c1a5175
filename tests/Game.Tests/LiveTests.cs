using static Game.Tests.GameHost;
using System.Reflection;
using bririlin.unity.io;
using bririlin.unity.ui;
using bririlin.unity.util;
using form;
using main;

namespace Game.Tests;

public class LiveTests
{
	// A new game with 春川ミナ hired into artist slot 0, one CD out, in week 20; the office is open.
	static GameForm StartArtist()
	{
		GameForm game = GameState.StartOffice();
		MyFormBase.TimeDay = 20;
		MyFormBase.ArtistIndex = 0;
		MyFormBase.ZyuminIndex = 0;
		MyFormBase.HumanIndex = MyFormBase.AddHuman(0, 0);
		MyFormBase.ArtistHuman[0] = MyFormBase.HumanIndex;
		MyFormBase.ZyuminCDMax[0] = 1;
		MyFormBase.LiveIndex = 0;
		return game;
	}

	[Fact]
	public void TheHouseOpensAtFifteenPercentAndFillsUpToItsCapacity()
	{
		GameForm game = StartArtist();
		for (int a = 0; a < 8; a++)
			MyFormBase.ZyuminNinki[0][a % 4][a / 4] = 700;
		game.StartLive();
		Assert.Equal(3, MyFormBase.MainMode);
		Assert.Equal(50 * 15 / 100, MyFormBase.LiveInHumanMax);
		Assert.Equal(20, MyFormBase.HumanZenkaiLive[MyFormBase.HumanIndex]);
		// Fans count for 180 at most, one CD adds 3.
		int pull = MyFormBase.LiveNinkiPoint;
		Assert.True(pull >= 183, "pull " + pull);
		while (MyFormBase.FormTime < MyFormBase.LiveTimeMax - 100)
			game.MainProcess(1);
		Assert.Equal(50, MyFormBase.LiveInHumanMax);

		// A second show within two weeks draws 30% of the pull.
		MyFormBase.TimeDay = 22;
		game.StartLive();
		Assert.Equal(pull * 30 / 100, MyFormBase.LiveNinkiPoint);
	}

	[Fact]
	public void SelectAfterTheShowSettlesTicketsAndGoodsAndLiveEndBooksThem()
	{
		GameForm game = StartArtist();
		MyFormBase.LiveIndex = 2;
		game.StartLive();
		MyFormBase.GoodsEnabled[0] = 4;
		MyFormBase.GoodsZaiko[0] = 1000;
		MyFormBase.GoodsProb[0] = 100;
		MyFormBase.GoodsCombi[0][MyFormBase.SyogoIndex] = 0;
		MyFormBase.ZyuminSlot[0] = 1;
		MyFormBase.ZyuminGoods[0][0] = 0;
		MyFormBase.LiveEnsoMax = 0;
		MyFormBase.LiveInHumanMax = 200;
		MyFormBase.LiveHiyou_ = 10;
		MyFormBase.FormUnload = 1;
		int shikin = MyFormBase.Shikin;
		Canvas.GetInstance().SetKeyState(Canvas.KEY_A);
		game.RunKey();
		Canvas.GetInstance().ReleaseKeys();
		Canvas.GetInstance().SetKeyState(0);

		// ﾗｲﾌﾞﾊｳｽ大: 200 tickets at 2,500円; the goods stall sold at least one ｻｲﾝ色紙.
		Assert.Equal((0, 30), (MyFormBase.MainMode, (int)MyFormBase.ModeForm));
		Assert.Equal(50, MyFormBase.LiveTicketSales);
		Assert.True(MyFormBase.GoodsLive[0] >= 1);
		Assert.Equal(MyFormBase.GoodsLive[0] * MyFormBase.GoodsRieki[0], MyFormBase.LiveGoodsSales);
		Assert.Equal(200, MyFormBase.ZyuminLiveAll[0]);

		typeof(SubForm).GetMethod("LiveEnd", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(new SubForm(9), null);
		Assert.Equal(shikin + 50 + MyFormBase.LiveGoodsSales, MyFormBase.Shikin);
		Assert.Equal(200, MyFormBase.HumanLiveMax[MyFormBase.HumanIndex][2]);
		Assert.Equal(200, MyFormBase.LiveKankyakuMax[2]);
		// 収益37万円以上 is met (50 + goods - 10); ｿｰﾙﾄﾞｱｳﾄ (300) is not.
		Assert.Equal(new[] { 0, 1 }, MyFormBase.LiveBonusClearYear[2].Take(2));
		Assert.Equal(11, MyFormBase.KaiwaNextAction);
	}

	[Fact]
	public void TheTitleBonusReadsTheVenueHeldNotTheListPosition()
	{
		StartArtist();
		// 駅前広場's fifth bonus: 称号『新人ｱｲﾄﾞﾙ』で満足度50以上. The list cursor rests on a venue whose fifth
		// bonus asks no title.
		MyFormBase.FormX = 1;
		MyFormBase.LiveBonusStr[1][4] = "";
		MyFormBase.ZyuminSlot[0] = 0;
		MyFormBase.LiveInHumanMax = 0;
		MyFormBase.LiveManzoku = 60;
		MyFormBase.ZyuminSyogoIndex[0] = 0;
		MyFormBase.ZyuminSyogoLevel[0][0] = 1;
		MethodInfo bonusCheck = typeof(SubForm).GetMethod("BonusCheck", BindingFlags.NonPublic | BindingFlags.Instance);
		SubForm form = new SubForm(9);

		// 研究生 does not meet it.
		Assert.Equal(0, bonusCheck.Invoke(form, null));
		MyFormBase.ZyuminSyogoLevel[0][0] = 2;
		Assert.Equal(1, bonusCheck.Invoke(form, null));
		Assert.Equal(MyFormBase.TimeDay / 48 + 1, MyFormBase.LiveBonusClearYear[0][4]);
	}

	// 3's ライブ開催 row, or 22's 開催する row, taken with SELECT; gives the talk it opened.
	static string Press(SubForm form, int mode, int row)
	{
		Array.Fill(MyFormBase.KaiwaLine, "");
		MyFormBase.ModeForm = mode;
		MyFormBase.StatusY = row;
		MyFormBase.FormY = 0;
		Canvas.GetInstance().SetKeyState(Canvas.KEY_A);
		if (mode == 3)
			form.Update1();
		else
			form.Update3();
		Canvas.GetInstance().ReleaseKeys();
		Canvas.GetInstance().SetKeyState(0);
		return string.Concat(MyFormBase.KaiwaLine);
	}

	[Fact]
	public void ALiveIsRefusedWithoutACdOrEnergyOrMoneyAndWarnedSoonAfterTheLast()
	{
		StartArtist();
		SubForm form = new SubForm(9);
		form.Init();
		MyFormBase.ZyuminCDMax[0] = 0;
		Assert.Contains("まだ一曲も発売していません", Press(form, 3, 3));
		MyFormBase.ZyuminCDMax[0] = 1;
		MyFormBase.HumanKiryokuNow[MyFormBase.HumanIndex] = 79;
		Assert.Contains("ちょっと気力がわかないんです", Press(form, 3, 3));
		MyFormBase.HumanKiryokuNow[MyFormBase.HumanIndex] = 100;
		MyFormBase.HumanZenkaiLive[MyFormBase.HumanIndex] = 17;
		Assert.Contains("この前ライブを行ったばかり", Press(form, 3, 3));
		MyFormBase.HumanZenkaiLive[MyFormBase.HumanIndex] = 0;
		Assert.Equal("", Press(form, 3, 3));
		Assert.Equal(22, MyFormBase.ModeForm);

		MyFormBase.LiveHiyou_ = MyFormBase.Shikin + 1;
		Assert.Contains("資金が足りません", Press(form, 22, 1));
		MyFormBase.LiveHiyou_ = MyFormBase.Shikin;
		Assert.Contains("初ライブの開催ですね", Press(form, 22, 1));
		Assert.Equal(1, MyFormBase.KaiwaNextAction);
	}

	[Fact]
	public void AnArtistWithACdHoldsALiveAtTheFirstVenue()
	{
		using var host = new GameHost();
		// SongTests' play: 春川ミナ hired, her debut 『春の歌』 released and selling; it ends on 20.
		string song = SongTests.Song;
		// The office; 3 → ライブ開催 → 22; row 0 → 82 → 84 and back; 1万円で開催する → the talk → はい.
		string output = host.Run(song + "key SOFT2\nwait 30\nkey SELECT\nwait 30\n" + Keys(3, "DOWN", 3) + "key SELECT\nwait 30\nscreen\n"
			+ "key SELECT\nwait 30\nscreen\nkey SELECT\nwait 30\nscreen\nkey SOFT2\nwait 30\nkey SOFT2\nwait 30\n"
			+ "key DOWN\nwait 5\nkey SELECT\nwait 30\n" + Keys(3, "SELECT", 30) + "screen\nwait 600\n"
			// the end of the show → 30 → 79 (two pages) → 81 → LiveEnd's talk → the office; 3's ライブ開催 again
			+ "key SELECT\nwait 110\n" + string.Concat(Enumerable.Repeat("key SELECT\nwait 80\nscreen\n", 8))
			+ "key SELECT\nwait 30\n" + Keys(3, "DOWN", 3) + "screen\nkey SELECT\nwait 30\nscreen\n");
		string live = output.Substring(output.IndexOf("ライブ開催 1/3\n駅前広場\n1万円で開催する"));
		Assert.Contains("春川ミナさんのライブサービス\n選曲名\n春の歌\nﾌｧﾝｻｰﾋﾞｽ\n", live);
		Assert.Contains("ライブ選曲 1/1\n", live);
		Assert.Matches("入場者\n\\d / 50人\n駅前広場公演", live);
		// Paid 1万円 of 1,005万; tickets bring 2万.
		Assert.Contains("ライブ結果 1/2\n駅前広場\nﾁｹｯﾄ売上\n2万円\nｸﾞｯｽﾞ売上\n0万円\n開催費用\n-1万円\n収支\n1万円\n1,004\n", live);
		Assert.Contains("ライブ結果 2/2\n駅前広場\n入場者\n50人\n新記録\n", live);
		Assert.Contains("ボーナス達成\n達成率 60%", live);
		// LiveEnd books the income, the attendance and the date: a second live now is warned about.
		string after = live.Substring(live.IndexOf("ついにソールドアウト"));
		Assert.Contains("\n1,006\n", after);
		Assert.Contains("累計動員数\n50人\n", after);
		Assert.Contains("この前ライブを\n行ったばかり", after);
	}

	[Fact]
	public void AWholeCrowdUnderAFlyingSignReactsAndTheShowGoesOn()
	{
		GameForm game = StartArtist();
		for (int a = 0; a < 8; a++)
			MyFormBase.ZyuminNinki[0][a % 4][a / 4] = 700;
		game.StartLive();
		while (MyFormBase.FormTime < MyFormBase.LiveTimeMax - 100)
			game.MainProcess(1);
		int[] spots = { 1, 2, 3, 4, 9, 10, 11 };
		for (int i = 0; i < MyFormBase.HumanDexMax; i++)
		{
			MyFormBase.HumanDexMode[i] = 2;
			MyFormBase.HumanDexFukiTime[i] = MyFormBase.HumanDexHeartTime[i] = 0;
			MyFormBase.HumanDexSpot[i] = spots[i % spots.Length];
			MyFormBase.HumanDexX[i] = MyFormBase.SignX[0] + 90;
			MyFormBase.HumanDexY[i] = MyFormBase.SignY[0] + 300;
		}
		MyFormBase.SignFukiTime = 5;
		game.MainProcess(1);
		// One of them shows a balloon (30 frames, one already counted down).
		Assert.Contains(29, MyFormBase.HumanDexFukiTime);
	}
}
