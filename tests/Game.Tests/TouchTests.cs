namespace Game.Tests;

public class TouchTests
{
	static string Taps(int n, int x, int y, int wait)
	{
		return string.Concat(Enumerable.Repeat("tap " + x + " " + y + "\nwait " + wait + "\n", n));
	}

	// Title, slot and company name, then the tutorial; a tap on the empty office opens the scout form,
	// a scout on 三鷹周辺 finds an artist who is hired and given a path, all by taps.
	static readonly string Hired = "wait 200\ntap 40 110\nwait 20\ntap 120 150\nwait 20\ntype テスト事務所\nwait 300\n"
		+ Taps(6, 100, 100, 30) + "tap 120 120\nwait 30\n" + Taps(11, 100, 100, 60) + "tap 100 100\nwait 30\ntap 120 175\nwait 30\n"
		+ Taps(2, 100, 100, 40) + "tap 120 128\nwait 10\nscreen\ntap 120 128\nwait 30\n" + Taps(10, 100, 100, 40);

	[Fact]
	public void APlayerHiresOpensAnArtistAndRenamesHerByTaps()
	{
		using var host = new GameHost();
		// The artist in the office; then the office top opens the menu, 所属 and her row open her info,
		// the arrow turns the page, 改名する asks yes/no, and はい is chosen by a first and a second tap.
		string output = host.Run(Hired + "tap 128 160\nwait 30\nscreen\nkey SOFT2\nwait 30\n"
			+ "tap 40 10\nwait 30\ntap 40 40\nwait 10\ntap 110 45\nwait 30\ntap 218 64\nwait 30\n"
			+ "tap 120 160\nwait 10\ntap 120 160\nwait 30\ntap 100 100\nwait 30\ntap 80 175\nwait 5\nscreen\n"
			+ "tap 80 175\nwait 30\ntype 星野アイ\nwait 30\nscreen\n");
		string[] screens = output.Split("[panel] 事務所名")[1].Split("春川ミナ\n新曲OK\n");
		Assert.Contains("目指す道 2/4", screens[1]);
		Assert.Contains("アーティスト情報 1/2", screens[2]);
		Assert.Contains("改名しますか", screens[3]);
		Assert.Contains("星野アイですか…", output);
	}

	[Fact]
	public void ATapOnAMenuRowOpensThatRow()
	{
		// Menu rows are drawn 27 px apart from y 31, so y 140 is the top of the fifth row, ｼｽﾃﾑ.
		string output = GameHost.Play(RecruitTests.NewGame + "key SOFT2\nwait 10\ntap 40 140\nwait 20\ntap 40 140\nwait 20\nscreen\n");
		Assert.Contains("ｼｽﾃﾑ\nセーブ\n", output);
	}
}
