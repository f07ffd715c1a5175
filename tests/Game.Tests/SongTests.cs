/*
 * Tests song creation in two ways: full runs of key, tap, type and wait scripts through GameHost,
 * and direct calls on MyFormBase static state. The full runs check the captured text output. The
 * shared Song script plays one career from the title screen through a release and its sales weeks.
 * The second test branches from Song's steps before its first screen command. The other tests set
 * MyFormBase arrays and fields themselves before each call.
 */
using static Game.Tests.GameHost;
using form;

namespace Game.Tests;

public class SongTests
{
	// Hire, wait for concept points, pass the ﾋﾟｺﾋﾟｺ audition, plan (theme, writer, concepts, hint), produce
	// the three stages, rename and release; then weeks of sales, and the bottom bar's right half opens 20.
	internal static readonly string Song = "wait 200\n" + Keys(1, "SELECT", 30) + Keys(1, "SELECT", 5) + "type テスト事務所\nwait 100\n" + Keys(8, "SELECT", 30)
		+ Keys(1, "SELECT", 330) + Keys(5, "SELECT", 30) + Keys(1, "SELECT", 150) + Keys(5, "SELECT", 30) + Keys(1, "SELECT", 510) + Keys(4, "SELECT", 30)
		+ Keys(1, "UP", 2) + Keys(1, "SELECT", 30) + Keys(2, "DOWN", 5) + Keys(4, "SELECT", 30) + Keys(1, "SELECT", 430) + Keys(4, "SELECT", 30)
		+ Keys(1, "UP", 2) + Keys(1, "SELECT", 30) + Keys(2, "DOWN", 5) + Keys(3, "SELECT", 30) + Keys(1, "DOWN", 5) + Keys(5, "SELECT", 30)
		+ Keys(2, "DOWN", 5) + Keys(3, "SELECT", 30) + Keys(1, "SOFT1", 30) + Keys(2, "SELECT", 30) + Keys(1, "UP", 5) + Keys(2, "SELECT", 30)
		+ Keys(1, "SELECT", 130) + Keys(1, "SELECT", 30) + Keys(1, "SELECT", 130) + Keys(1, "SELECT", 30) + Keys(1, "SELECT", 270) + Keys(1, "SELECT", 230)
		+ Keys(1, "SELECT", 300) + Keys(1, "SELECT", 930) + Keys(13, "SELECT", 30) + Keys(1, "LEFT", 5) + Keys(1, "SELECT", 10) + "type 春の歌\n"
		+ "wait 30\n" + Keys(1, "RIGHT", 5) + Keys(10, "SELECT", 30) + Keys(1, "SELECT", 180) + Keys(6, "SELECT", 30) + "screen\n" + Keys(1, "SELECT", 30)
		+ Keys(1, "SELECT", 80) + Keys(4, "SELECT", 30) + Keys(1, "SOFT2", 30) + Keys(3, "SELECT", 30) + Keys(1, "SELECT", 180) + Keys(1, "SELECT", 30)
		+ Keys(1, "SELECT", 1480) + Keys(1, "SELECT", 30) + "screen\n" + Keys(1, "SELECT", 30) + Keys(1, "SELECT", 1230)
		+ "tap 180 215\nwait 5\n" + Keys(1, "UP", 2) + "tap 180 215\nwait 5\n" + Keys(1, "SELECT", 10) + "screen\n" + Keys(3, "LEFT", 5) + "screen\n";

	[Fact]
	public void ASongIsPlannedProducedReleasedAndSells()
	{
		using var host = new GameHost();
		string output = host.Run(Song);
		Assert.Contains("[panel] 新曲のタイトル: ﾌｧｰｽﾄﾗﾌﾞｷｭﾝ", output);
		Assert.Contains("87位でした。", output);
		Assert.Contains("ロイヤリティ通知書", output);
		// Splitting on the latest-song heading gives three parts only when it appears exactly
		// twice. Part 1 follows its first appearance and part 2 its second, while part 0 holds
		// everything printed before the first one.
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
		// Song.IndexOf finds the first screen command, so Substring keeps only the script before
		// it. The branch then opens 新曲制作 again and runs six repeated 営業 rounds built with
		// Enumerable.Repeat.
		string output = host.Run(Song.Substring(0, Song.IndexOf("screen\n")) + Keys(2, "SELECT", 30) + Keys(1, "SOFT2", 30) + Keys(2, "SELECT", 30)
			+ Keys(2, "DOWN", 5) + Keys(1, "SELECT", 30) + "screen\n" + Keys(1, "SELECT", 30) + Keys(1, "UP", 5) + Keys(1, "SELECT", 30)
			+ string.Concat(Enumerable.Repeat(Keys(1, "SELECT", 300) + Keys(3, "SELECT", 30), 6)) + Keys(3, "SOFT2", 30) + "screen\n");
		Assert.Contains("この前新曲が発売されたばかり", output);
		Assert.Contains("春の歌が若者の間で", output);
	}

	[Fact]
	public void AConceptBalloonAddsItsPointsAndOthersDoNot()
	{
		MyFormBase.KaishaData = 4;
		// KaishaData starts at 4 and ends at 7, so the first call's 3 is added and the second
		// call's 7 is not.
		MyFormBase.CallFuki(2, 0, 3, 50, 0);
		MyFormBase.CallFuki(0, 5, 7, 0, 1);
		Assert.Equal(7, MyFormBase.KaishaData);
	}

	[Fact]
	public void APathMatchesAThemeByItsConcepts()
	{
		// Path 15 asks most of concepts 0 and 6 at its top level.
		MyFormBase.SyogoConcepPoint[15][5] = new[] { 100, 10, 10, 10, 10, 10, 60, 10 };
		// Index 99 is a theme used only here. Each case changes its path or its needed concepts
		// and then checks the value CallSyogoThema returns.
		MyFormBase.ThemaSyogoIndex[99] = 15;
		MyFormBase.ThemaNeedConceptIndex[99] = new[] { 0, 6, -1 };
		// Concepts 0 and 6 are the two values path 15 lifts to 100 and 60, and this pair gives 1.
		// Pairing 0 with the flat 10 of concept 3 gives 3 instead.
		Assert.Equal(1, MyFormBase.CallSyogoThema(15, 99));
		MyFormBase.ThemaNeedConceptIndex[99] = new[] { 0, 3, -1 };
		Assert.Equal(3, MyFormBase.CallSyogoThema(15, 99));
		// With the theme's path set to 14 instead of 15, the result is 2.
		MyFormBase.ThemaSyogoIndex[99] = 14;
		MyFormBase.ThemaNeedConceptIndex[99] = new[] { 2, 3, -1 };
		Assert.Equal(2, MyFormBase.CallSyogoThema(15, 99));
	}

	[Fact]
	public void ASongEntersAFullOfficeTopTenOnlyWhenItOutsellsTheLowest()
	{
		GameForm game = GameState.StartOffice();
		MyFormBase.ZyuminIndex = 0;
		int h = MyFormBase.AddHuman(0, 0);
		// The ten slots hold 100000 down to 99991, so the office list is full and its lowest entry
		// is 99991 in slot 9.
		for (int j = 0; j < 10; j++)
		{
			MyFormBase.KaishaBestProject[j] = j;
			MyFormBase.KaishaBestHonsu[j] = 100000 - j;
		}
		MyFormBase.HumanRecord[h] = 0;
		MyFormBase.HumanCDName[h][0] = "新曲";
		MyFormBase.HanbaiHuman[0] = h;
		MyFormBase.HanbaiTime[0] = 2;
		MyFormBase.HanbaiProject[0] = 10;
		// The chained assignment sets both HanbaiLong and HanbaiNinkiLong to 30.
		MyFormBase.HanbaiLong[0] = MyFormBase.HanbaiNinkiLong[0] = 30;
		MyFormBase.HanbaiNinkiMax[0] = 100;
		for (int n = 0; n < 2; n++)
		{
			// This puts TimeHour one below TimeDayWidth / TimeWeekHanbai, so MainProcess(1) runs a
			// week of sales, as the sales check after it shows.
			MyFormBase.TimeHour = MyFormBase.TimeDayWidth / MyFormBase.TimeWeekHanbai - 1;
			game.MainProcess(1);
			Assert.True(MyFormBase.HumanCDUriage[h][0] > 0);
			// After each of the two weeks the song has sales, yet slot 9 still holds project 9
			// with 99991.
			Assert.Equal((9, 99991), (MyFormBase.KaishaBestProject[9], MyFormBase.KaishaBestHonsu[9]));
		}
		// With sales set to 99991 before one more week, the song takes slot 9 under its CD name
		// and project 10.
		MyFormBase.HumanCDUriage[h][0] = 99991;
		MyFormBase.TimeHour = MyFormBase.TimeDayWidth / MyFormBase.TimeWeekHanbai - 1;
		game.MainProcess(1);
		Assert.Equal(("新曲", 10), (MyFormBase.KaishaBestCDName[9], MyFormBase.KaishaBestProject[9]));
	}
}
