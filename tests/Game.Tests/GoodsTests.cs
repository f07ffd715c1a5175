using static Game.Tests.GameHost;
using bririlin.unity.surface;
using bririlin.unity.ui;
using form;

namespace Game.Tests;

public class GoodsTests
{
	// The debug menu's cheat 10 brings event 4, パンプキン商事: its talk, then ｻｲﾝ色紙, 缶バッジ, ステッカー made.
	static readonly string Maker = "key 0\nwait 5\n" + Keys(5, "DOWN", 3) + Keys(10, "RIGHT", 3) + "key SELECT\nwait 60\n"
		+ Keys(14, "SELECT");

	// Menu → ﾊﾞﾝﾄﾞ → its talk → 57 → 51 on the guitarist.
	const string Band = "key SOFT2\nwait 30\nkey DOWN\nwait 5\nkey SELECT\nwait 30\n" + "key SELECT\nwait 30\nkey SELECT\nwait 30\nkey SELECT\nwait 30\nkey SELECT\nwait 30\n";

	// 春川ミナ retires (3 → 引退する… → はい); 風間ユウ is hired, takes her line and a path; menu ﾕﾆｯﾄ; the talk; 75.
	static readonly string Unit = "key SOFT2\nwait 30\nkey SELECT\nwait 30\nkey SELECT\nwait 30\nkey RIGHT\nwait 10\n" + Keys(4, "DOWN", 5)
		+ "key SELECT\nwait 30\nkey SELECT\nwait 30\nkey LEFT\nwait 5\nkey SELECT\nwait 30\n" + Keys(8, "SELECT", 40)
		+ "key SOFT2\nwait 30\n" + Keys(5, "SELECT") + string.Concat(Enumerable.Repeat("wait 60\nkey SELECT\n", 11))
		+ "wait 40\n" + Keys(14, "SELECT", 40) + "wait 60\n" + Keys(3, "SELECT", 40)
		+ "key SOFT2\nwait 30\nkey DOWN\nwait 5\nkey SELECT\nwait 30\n" + Keys(4, "SELECT");

	[Fact]
	public void TheGoodsMakerMakesThreeGoodsAndTheirEffectsApply()
	{
		string output = Play(Hired + "key 0\nwait 5\n" + Keys(5, "DOWN", 3) + Keys(10, "RIGHT", 3) + "key SELECT\nwait 60\n"
			+ string.Concat(Enumerable.Repeat("key SELECT\nwait 30\nscreen\n", 14)));
		Assert.Contains("グッズ制作\n販売価格\n制作費\nｻｲﾝ色紙\n1万\n10万", output);
		Assert.Contains("コンセプトポ\nイントが 20 増加しました。", output);
		Assert.Contains("力が全回復いたしました。", output);
		Assert.Contains("またのご利用を", output);
		// Three goods at 10万 each out of the 600万 the scout left.
		Assert.Contains("お待ちしております。\n\n\nパンプキン商事\n570\n元気いっぱい!!", output);
	}

	[Fact]
	public void AnOrderByTapAddsStockAndCostsMoney()
	{
		// Menu ｸﾞｯｽﾞ → 45 and its talk; the order button is touch only.
		string output = Play(Hired + Maker + "key SOFT2\nwait 30\n" + Keys(2, "DOWN", 5) + "key SELECT\nwait 30\n" + Keys(3, "SELECT")
			+ "screen\ntap 120 226\nwait 5\nscreen\n");
		int tap = output.IndexOf("545\n元気いっぱい!!");
		Assert.True(tap > 0, output);
		Assert.Contains("570\n元気いっぱい!!", output.Substring(0, tap));
		Assert.Contains("アーティストグッズ 1/1\n年間販売\n在庫\n年間売上\nｻｲﾝ色紙\n0\n0\n0万", output.Substring(0, tap));
		Assert.Contains("25万円で50個発注する", output);
		Assert.Contains("ｻｲﾝ色紙\n0\n50\n0万", output.Substring(tap));
	}

	[Fact]
	public void AnArtistsGoodsAreChosenThroughTheGoodsInformation()
	{
		// 3 → 販売グッズ変更 → its talk → 65 → 66 → 49; page 2; level up too early; セットする by tap.
		string output = Play(Hired + Maker + "key SOFT2\nwait 30\nkey SELECT\nwait 30\nkey SELECT\nwait 30\n" + Keys(4, "DOWN", 5)
			+ Keys(4, "SELECT") + "screen\n" + Keys(2, "SELECT") + "screen\nkey DOWN\nwait 10\nscreen\nkey UP\nwait 10\nkey SELECT\nwait 30\nscreen\n"
			+ "key SELECT\nwait 30\ntap 120 234\nwait 30\nscreen\n");
		Assert.Contains("春川ミナさんのグッズ変更\nアイドル\n名前\n相性\nなし", output);
		Assert.Contains("グッズ情報 1/3\nｻｲﾝ色紙 Lv.1\n販売価格\n在庫\n売上\n1万円\n0/100個", output);
		Assert.Contains("次のレベルまで\nあと\n400個販売", output);
		Assert.Contains("ｻｲﾝ色紙 Lv.1\n直筆ｻｲﾝ入りの色紙\n人気合計", output);
		Assert.Contains("レベルアップするにはまだ販売\n個数が足りないようです…", output);
		Assert.Contains("春川ミナさんのグッズ変更\nアイドル\n名前\n相性\nｻｲﾝ色紙\n最悪", output);
	}

	[Fact]
	public void ABandMemberLevelsUpAndIsSwapped()
	{
		// Lvｱｯﾌﾟする with the maker's concept points; four points on each stat; 完了. Then 交代する → 風間ユウ → はい.
		string output = Play(Hired + Maker + Band + "key SELECT\nwait 30\nscreen\n"
			+ string.Concat(Enumerable.Repeat(Keys(4, "RIGHT", 3) + "key DOWN\nwait 3\n", 4)) + Keys(2, "SELECT") + "screen\nkey SELECT\nwait 30\n"
			+ "key DOWN\nwait 5\nkey SELECT\nwait 30\nscreen\nkey DOWN\nwait 5\nkey SELECT\nwait 30\nscreen\n" + Keys(2, "SELECT") + "screen\n");
		Assert.Contains("轟ダイスケさん ﾚﾍﾞﾙｱｯﾌﾟ\nどの能力を伸ばしますか\n演奏\n度胸\n作詞\n作曲", output);
		Assert.Contains("成長できました。ぜひ作\n詞作曲でご指名下さい。", output);
		Assert.Contains("ギターメンバー交代 1/2\n名前\nﾚﾍﾞﾙ   契約金\n轟ダイスケ\n契約中\n風間ユウ\n40万", output);
		Assert.Contains("風間ユウさんと\n40万円で契約します", output);
		Assert.Contains("メンバーの詳細 1/3\n風間ユウ", output);
		Assert.Contains("530\n元気いっぱい!!", output);
	}

	[Fact]
	public void AUnitIsFormedAndRenamed()
	{
		// 75 → 76 → 77 (春川ミナ) → join; rename with the option key; her slot in 75 opens 77 again.
		string output = Play(Hired + Unit + "screen\n" + Keys(2, "SELECT") + "screen\nkey SELECT\nwait 30\n"
			+ "key SOFT1\nwait 30\nkey SELECT\nwait 30\nkey LEFT\nwait 5\nkey SELECT\nwait 30\ntype 春風ズ\nwait 30\nscreen\n"
			+ "key SELECT\nwait 30\nkey SELECT\nwait 30\nscreen\n");
		Assert.Contains("『風間ユウｵｰﾙｽﾀｰｽﾞ』\nユニット全体のステータス", output);
		Assert.Contains("誰を参加させますか 1/1\n春川ミナ 17歳\n累計 0作", output);
		Assert.Contains("誰を参加させますか 1/1\n春川ミナ 17歳\nユニット活動中", output);
		Assert.Contains("[panel] 新しいユニット名: 風間ユウｵｰﾙｽﾀｰｽﾞ", output);
		Assert.Contains("『春風ズ』\nユニット全体のステータス", output);
	}

	[Fact]
	public void AUnitMemberLevelsUpByTap()
	{
		// The maker's concept points; 75 → 76 → 77; Lvｱｯﾌﾟ by tap → 85; はい twice (the first closes the dialog) → 55; 完了.
		string output = Play(Hired + Maker + Unit + Keys(2, "SELECT") + "tap 60 235\nwait 30\nscreen\ntap 70 205\nwait 30\ntap 70 205\nwait 30\n"
			+ string.Concat(Enumerable.Repeat(Keys(4, "RIGHT", 3) + "key DOWN\nwait 3\n", 4)) + "screen\nkey SELECT\nwait 30\nscreen\n");
		Assert.Contains("春川ミナさんを\nレベルアップしますか？\n必要なコンセプト\nはい\nいいえ", output);
		Assert.Contains("春川ミナさん ﾚﾍﾞﾙｱｯﾌﾟ\nどの能力を伸ばしますか\nﾀﾞﾝｽ\n度胸\n作詞\n作曲", output);
		Assert.Contains("春川ミナさんがLv.2になりまし\nた!!", output);
	}

	[Fact]
	public void SettingGoodsFromTheInformationUsesTheGoodsOfTheListPosition()
	{
		// List position 0 holds goods 3 (selling); goods 0 is only developable.
		MyFormBase.ModeForm = 49;
		MyFormBase.ZyuminIndex = 0;
		MyFormBase.ZyuminSlot[0] = 2;
		MyFormBase.ZyuminGoods[0][0] = -1;
		MyFormBase.ZyuminGoods[0][1] = -1;
		MyFormBase.GoodsEnabled[0] = 2;
		MyFormBase.GoodsEnabled[3] = 4;
		MyFormBase.List[0] = 3;
		MyFormBase.GoodsIndex = 0;
		MyFormBase.SyogoIndex = 0;

		new SubForm(9) { ItemStatusY = 1 }.OnTouchEvent(new TouchEvent(TouchEvent.TYPE_CLICK, 120, 244, new TouchComponent { id = 2 }));

		Assert.Equal(3, MyFormBase.ZyuminGoods[0][1]);
		Assert.Equal(65, MyFormBase.ModeForm);
	}

	[Fact]
	public void ALevelUpByTapAsksWithTheCostThenRaisesLevelStockLimitAndPopularity()
	{
		// Goods at Lv.2 with the 900 sales it needs, in 49 of a SubForm on its own.
		GameState.StartOffice();
		main.AppData.GetInstance().resCom_ = main.AppData.GetInstance().resEffect_ = new ResourceManager();
		MyFormBase.GoodsEnabled[0] = 4;
		MyFormBase.GoodsLevel[0] = 2;
		MyFormBase.GoodsExp[0] = MyFormBase.nextExpTable_[2];
		MyFormBase.List[0] = 0;
		MyFormBase.ListMax = 1;
		MyFormBase.GoodsIndex = 0;
		MyFormBase.GoodsInfoFlag = 0;
		MyFormBase.GotoForm(49);
		SubForm form = new SubForm(9) { untilActiveHide_ = false };
		FormManager.GetInstance().RemoveAllForms();
		FormManager.GetInstance().Push(form);
		int shikin = MyFormBase.Shikin, cost = MyFormBase.GoodsRieki[0] * 100 * 2, ninki = MyFormBase.GoodsNinkiSum(0, 0);

		// One sale short, a tap on the row says so.
		MyFormBase.GoodsExp[0]--;
		Assert.Contains("次のレベルまで", Frame(form, 120, 209));
		Assert.Contains("レベルアップするにはまだ販売個数が足りないようです…", string.Concat(MyFormBase.KaiwaLine));
		MyFormBase.GoodsExp[0]++;
		MyFormBase.GotoForm(49);

		// The level-up row → 68; はい pays and opens 67; 了解 → Lv.3, whose step grows popularity → 80 → 49.
		Assert.Contains("ﾚﾍﾞﾙｱｯﾌﾟOK", Frame(form, 120, 209));
		Assert.Equal(68, MyFormBase.ModeForm);
		Assert.Contains("グッズをレベルアップしますか？", Frame(form, 70, 190));
		Assert.Equal((67, shikin - cost), ((int)MyFormBase.ModeForm, MyFormBase.Shikin));
		MyFormBase.FormTime = 90;
		Assert.Contains("在庫上限がアップしました!!", Frame(form, 120, 120));
		Assert.Equal((80, 3, 300), ((int)MyFormBase.ModeForm, MyFormBase.GoodsLevel[0], MyFormBase.GoodsJougen(0)));
		MyFormBase.FormUnload = 1;
		Assert.Contains("グッズ人気変化", Frame(form, 120, 120));
		Assert.Equal(49, MyFormBase.ModeForm);
		Assert.True(MyFormBase.GoodsNinkiSum(0, 0) > ninki);
	}

	// One frame of the form alone: draw, a tap, then its key handlers (Update1 and 4); gives the text drawn.
	static List<string> Frame(SubForm form, int x, int y)
	{
		Graphics g = new Graphics();
		surface.GameView.GetInstance().BeginFrame();
		FormManager.GetInstance().DrawAllForms(g);
		surface.GameView.GetInstance().Tap(x, y);
		Canvas.GetInstance().SetKeyState(0);
		form.Update1();
		form.Update4();
		Canvas.GetInstance().SetKeyState(0);
		return g.GetTexts();
	}
}
