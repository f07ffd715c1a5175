/*
 * Runs the game through GameHost with scripted input and checks the text of the screens the side
 * menu reaches. Each script starts from the title with Menu, which names a new office テスト, closes
 * the tutorial talk and opens the side menu. Row then moves the cursor down and selects, so Info
 * and SystemMenu first pick a menu entry and then one of its rows. Each "screen" line prints the
 * drawn text into the output that the asserts search. AChangedVolumeIsKeptAfterARestart runs one
 * host twice, so the second run sees what the first wrote.
 */
namespace Game.Tests;

public class MenuTests
{
	// A new game, its first tutorial talk, then the side menu (所属 ﾊﾞﾝﾄﾞ ｸﾞｯｽﾞ 情報 ｼｽﾃﾑ).
	const string Menu = "wait 200\nkey SELECT\nwait 20\nkey SELECT\nwait 20\ntype テスト\nwait 50\n"
		+ "key SELECT\nwait 30\nkey SELECT\nwait 30\nkey SELECT\nwait 30\nkey SELECT\nwait 30\nkey SELECT\nwait 30\n"
		+ "key SOFT2\nwait 20\n";

	/// <summary>
	/// Moves down n rows from where the cursor rests, then selects; Row(0) is a bare SELECT.
	/// </summary>
	static string Row(int n)
	{
		return string.Concat(Enumerable.Repeat("key DOWN\nwait 2\n", n)) + "key SELECT\nwait 10\n";
	}

	/// <summary>
	/// Row(3) steps from 所属 past ﾊﾞﾝﾄﾞ and ｸﾞｯｽﾞ to 情報; Row(n) then opens its n-th page, with 0
	/// being 事務所.
	/// </summary>
	static string Info(int n)
	{
		return Menu + Row(3) + Row(n) + "screen\n";
	}

	/// <summary>
	/// Row(4) reaches ｼｽﾃﾑ; in the tests below, n 1 is the settings, 2 the help, 3 the high score
	/// and 4 quitting.
	/// </summary>
	static string SystemMenu(int n)
	{
		return Menu + Row(4) + Row(n) + "screen\n";
	}

	[Fact]
	public void TheOfficePageShowsTheSummaryAndTheTopTen()
	{
		using var host = new GameHost();
		// DOWN turns to the second page, the top-ten list, which a new office shows as なし.
		string output = host.Run(Info(0) + "key DOWN\nwait 5\nscreen\n");
		Assert.Contains("事務所情報\nテスト\n規模\n所属歌手\n", output);
		Assert.Contains("事務所情報\n歴代売上トップ10\nなし\n1位\n", output);
	}

	[Fact]
	public void TheTrophyRoomListsEachAward()
	{
		using var host = new GameHost();
		string output = host.Run(Info(1) + "key RIGHT\nwait 5\nscreen\n");
		Assert.Contains("トロフィー保管室 1/2\nﾋﾟｺﾋﾟｺ音楽賞\n発表は12月3週です\nまだ受賞してません\n", output);
		Assert.Contains("トロフィー保管室 2/2\n", output);
	}

	[Fact]
	public void TheTalentBookShowsUndiscoveredTalents()
	{
		using var host = new GameHost();
		string output = host.Run(Info(2));
		Assert.Contains("タレント図鑑 1/4\n歴代タレントの累計枚数\n未発見\n", output);
	}

	[Fact]
	public void TheAccountsGoYearlyMonthlyWeekly()
	{
		using var host = new GameHost();
		string output = host.Run(Info(3) + "key RIGHT\nwait 5\nscreen\nkey RIGHT\nwait 5\nscreen\n");
		Assert.Contains(" 収支一覧(年間) 1/3\n収入\n支出\n", output);
		Assert.Contains(" 収支一覧(月間) 2/3\n", output);
		Assert.Contains(" 収支一覧(週間) 3/3\n", output);
		Assert.Contains("ﾚｯｽﾝ\n営業\nCD販売\nライブ\nグッズ\nバンド\nその他\n", output);
	}

	[Fact]
	public void AChangedVolumeIsKeptAfterARestart()
	{
		using var host = new GameHost();
		// Two DOWNs reach the BGM row and RIGHT raises it from 3 to 4; the second run on the same
		// host must read 4 back.
		string first = host.Run(SystemMenu(1) + "key DOWN\nwait 2\nkey DOWN\nwait 2\nkey RIGHT\nwait 2\nscreen\nkey SOFT2\nwait 5\n");
		Assert.Contains("設定変更\n画面\n描画優先\n速度優先\nｽﾋﾟｰﾄﾞ\n高速\n普通\nBGM\n3\n効果音\n3\n", first);
		Assert.Contains("BGM\n4\n効果音\n3\n", first);

		string second = host.Run(SystemMenu(1));
		Assert.Contains("BGM\n4\n効果音\n3\n", second);
	}

	[Fact]
	public void TheHelpPagesEndWithTheAboutPage()
	{
		using var host = new GameHost();
		// LEFT on page 1 wraps round to the last page, 9/9.
		string output = host.Run(SystemMenu(2) + "key LEFT\nwait 2\nscreen\n");
		Assert.Contains("遊び方 1/9\n【遊び方】", output);
		Assert.Contains("遊び方 9/9\nこのゲームについて\nミリオン行進曲♪ Lite\n", output);
	}

	[Fact]
	public void QuittingEndsTheProgram()
	{
		using var host = new GameHost();
		// LEFT then SELECT answers the quit question; the message must appear exactly once and no
		// analytics line may be printed.
		string output = host.Run(SystemMenu(4) + "key LEFT\nwait 2\nkey SELECT\nwait 2\nscreen\n");
		Assert.Single(System.Text.RegularExpressions.Regex.Matches(output, "ゲームを終了します"));
		Assert.DoesNotContain("[analytics]", output);
	}

	[Fact]
	public void TheTrialRefusesTheHighScoreAndOffersTheFullVersion()
	{
		using var host = new GameHost();
		string output = host.Run(SystemMenu(3) + "wait 20\nscreen\n");
		Assert.Contains("ハイスコア機能は正式版でご利\n用いただけます!!\n", output);

		// A fresh run from the title: DOWN moves to 正式版へ and SELECT must print a browser line.
		string title = host.Run("wait 200\nscreen\nkey DOWN\nwait 2\nkey SELECT\nwait 5\n");
		Assert.Contains("スタート\n正式版へ\n", title);
		Assert.Contains("[browser] market://details?id=", title);
	}

	[Fact]
	public void TheSiteAndTheShareRowReachTheirStandIns()
	{
		using var host = new GameHost();
		// After Row(4) opens ｼｽﾃﾑ, SOFT1, UP and SELECT must produce both a browser line for
		// GameDefines.URL_SITE and a share line.
		string output = host.Run(Menu + Row(4) + "key SOFT1\nwait 2\nkey UP\nwait 2\nkey SELECT\nwait 2\n");
		Assert.Contains("[browser] " + GameDefines.URL_SITE, output);
		Assert.Contains("[share] ", output);
	}
}
