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
		AppData ap = AppData.GetInstance();
		JarInflater jar = new JarInflater(ap.PhpDlFile2(null, "data.jar"));
		foreach (FieldInfo f in typeof(AppData).GetFields(BindingFlags.Public | BindingFlags.Static))
			if (f.Name.EndsWith("Texts_") && f.Name != "manualTexts_")
				f.SetValue(null, StringUtil.LoadStringArray(jar, f.Name.Replace("Texts_", ".txt"), true));
		MyFormBase.Rnd = new java.util.JRandom();
		MyFormBase.font_ = new Font(12);
		ap.resSound_ = ap.resLiveHall_ = new ResourceManager();
		ap.InitSystemSaveData();
		ap.NewGame("");
		Array.Clear(MyFormBase.EventMode);
		Array.Clear(MyFormBase.HumanEnabled);
		MyFormBase.EventMax = MyFormBase.MainMode = MyFormBase.ModeForm = MyFormBase.ModeMenu = MyFormBase.PanelMode = 0;
		GameForm game = new GameForm();
		game.Init();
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
		int pull = MyFormBase.LiveNinkiPoint;
		Assert.True(pull > 400 / 14, "pull " + pull);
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
		Canvas.GetInstance().SetKeyState(1 << 20);
		game.RunKey();
		Canvas.GetInstance().ReleaseKeys();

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
}
