using form;

namespace Game.Tests;

public class SongTests
{
	static string K(string key, int wait, int n)
	{
		return string.Concat(Enumerable.Repeat("key " + key + "\nwait " + wait + "\n", n));
	}

	// Hire, wait for concept points, pass the ﾋﾟｺﾋﾟｺ audition, plan (theme, writer, concepts, hint), produce
	// the three stages, rename and release; then weeks of sales, and the bottom bar's right half opens 20.
	internal static readonly string Song = "wait 200\n" + K("SELECT", 30, 1) + K("SELECT", 5, 1) + "type テスト事務所\nwait 100\n" + K("SELECT", 30, 8)
		+ K("SELECT", 330, 1) + K("SELECT", 30, 5) + K("SELECT", 150, 1) + K("SELECT", 30, 5) + K("SELECT", 510, 1) + K("SELECT", 30, 4)
		+ K("UP", 2, 1) + K("SELECT", 30, 1) + K("DOWN", 5, 2) + K("SELECT", 30, 4) + K("SELECT", 430, 1) + K("SELECT", 30, 4)
		+ K("UP", 2, 1) + K("SELECT", 30, 1) + K("DOWN", 5, 2) + K("SELECT", 30, 3) + K("DOWN", 5, 1) + K("SELECT", 30, 5)
		+ K("DOWN", 5, 2) + K("SELECT", 30, 3) + K("SOFT1", 30, 1) + K("SELECT", 30, 2) + K("UP", 5, 1) + K("SELECT", 30, 2)
		+ K("SELECT", 130, 1) + K("SELECT", 30, 1) + K("SELECT", 130, 1) + K("SELECT", 30, 1) + K("SELECT", 270, 1) + K("SELECT", 230, 1)
		+ K("SELECT", 300, 1) + K("SELECT", 930, 1) + K("SELECT", 30, 13) + K("LEFT", 5, 1) + K("SELECT", 10, 1) + "type 春の歌\n"
		+ "wait 30\n" + K("RIGHT", 5, 1) + K("SELECT", 30, 10) + K("SELECT", 180, 1) + K("SELECT", 30, 6) + "screen\n" + K("SELECT", 30, 1)
		+ K("SELECT", 80, 1) + K("SELECT", 30, 4) + K("SOFT2", 30, 1) + K("SELECT", 30, 3) + K("SELECT", 180, 1) + K("SELECT", 30, 1)
		+ K("SELECT", 1480, 1) + K("SELECT", 30, 1) + "screen\n" + K("SELECT", 30, 1) + K("SELECT", 1230, 1)
		+ "tap 180 215\nwait 5\n" + K("UP", 2, 1) + "tap 180 215\nwait 5\n" + K("SELECT", 10, 1) + "screen\n" + K("LEFT", 5, 3) + "screen\n";

	[Fact]
	public void ASongIsPlannedProducedReleasedAndSells()
	{
		using var host = new GameHost();
		string output = host.Run(Song);
		Assert.Contains("[panel] 新曲のタイトル: ﾌｧｰｽﾄﾗﾌﾞｷｭﾝ", output);
		Assert.Contains("87位でした。", output);
		Assert.Contains("ロイヤリティ通知書", output);
		string[] screens = output.Split("春川ミナさんの最新曲\n");
		Assert.Equal(3, screens.Length);
		Assert.Contains("春の歌\n19,577枚", screens[1]);
		Assert.Contains("先週\nﾁｬｰﾄ\n119枚\n圏外", screens[1]);
		Assert.Contains("圏外\n19,577枚", screens[0]);
		Assert.Contains("4週前\nﾁｬｰﾄ\n7,165枚\n91位", screens[2]);
	}

	// Right after the first-week report 新曲制作 is refused; six 営業 with fan changes while the song
	// is on sale bring the karaoke topic.
	[Fact]
	public void ANewSongIsRefusedSoonAfterAReleaseAndSalesWorkBringsKaraoke()
	{
		using var host = new GameHost();
		string output = host.Run(Song.Substring(0, Song.IndexOf("screen\n")) + K("SELECT", 30, 2) + K("SOFT2", 30, 1) + K("SELECT", 30, 2)
			+ K("DOWN", 5, 2) + K("SELECT", 30, 1) + "screen\n" + K("SELECT", 30, 1) + K("UP", 5, 1) + K("SELECT", 30, 1)
			+ string.Concat(Enumerable.Repeat(K("SELECT", 300, 1) + K("SELECT", 30, 3), 6)) + K("SOFT2", 30, 3) + "screen\n");
		Assert.Contains("この前新曲が発売されたばかり", output);
		Assert.Contains("春の歌が若者の間で", output);
	}

	[Fact]
	public void AConceptBalloonAddsItsPointsAndOthersDoNot()
	{
		MyFormBase.KaishaData = 4;
		MyFormBase.CallFuki(2, 0, 3, 50, 0);
		MyFormBase.CallFuki(0, 5, 7, 0, 1);
		Assert.Equal(7, MyFormBase.KaishaData);
	}

	[Fact]
	public void APathMatchesAThemeByItsConcepts()
	{
		// Path 15 asks most of concepts 0 and 6 at its top level.
		MyFormBase.SyogoConcepPoint[15][5] = new[] { 100, 10, 10, 10, 10, 10, 60, 10 };
		MyFormBase.ThemaSyogoIndex[99] = 15;
		MyFormBase.ThemaNeedConceptIndex[99] = new[] { 0, 6, -1 };
		Assert.Equal(1, MyFormBase.CallSyogoThema(15, 99));
		MyFormBase.ThemaNeedConceptIndex[99] = new[] { 0, 3, -1 };
		Assert.Equal(3, MyFormBase.CallSyogoThema(15, 99));
		MyFormBase.ThemaSyogoIndex[99] = 14;
		MyFormBase.ThemaNeedConceptIndex[99] = new[] { 2, 3, -1 };
		Assert.Equal(2, MyFormBase.CallSyogoThema(15, 99));
	}
}
