using form;

namespace Game.Tests;

public class RecruitTests
{
	// From the title: a new game in slot 1, then the five pages of the first tutorial talk.
	internal const string NewGame = "wait 200\nkey SELECT\nwait 20\nkey SELECT\nwait 20\ntype テスト事務所\nwait 300\n"
		+ "key SELECT\nwait 30\nkey SELECT\nwait 30\nkey SELECT\nwait 30\nkey SELECT\nwait 30\nkey SELECT\nwait 30\n";

	// Menu 所属 → 新人募集 opens 12.
	const string OpenRecruit = "key SOFT2\nwait 30\nkey SELECT\nwait 30\nkey SELECT\nwait 30\n";

	[Fact]
	public void ScoutsHiresAndTheNewArtistJoinsTheRoster()
	{
		using var host = new GameHost();
		string output = host.Run(NewGame + OpenRecruit + "screen\n"
			// 三鷹周辺 (400万) and its talk; the search's end
			+ "key SELECT\nwait 30\nkey SELECT\nwait 30\nkey SELECT\nwait 130\nwait 220\n"
			+ "key SELECT\nwait 40\nkey SELECT\nwait 40\nscreen\n"
			// 43: hire; greeting; path question; path choice 28 → 40; its talk; the tutorial talk
			+ "key SELECT\nwait 40\nkey SELECT\nwait 40\nkey SELECT\nwait 40\nkey SELECT\nwait 40\nkey SELECT\nwait 100\nscreen\nkey SELECT\nwait 40\n"
			+ "key SELECT\nwait 40\nkey SELECT\nwait 40\nkey SELECT\nwait 40\nkey SELECT\nwait 40\nkey SELECT\nwait 40\nscreen\n"
			+ "key SOFT2\nwait 30\nkey SELECT\nwait 30\nscreen\n");
		Assert.Contains("新人タレント募集 1/2", output);
		Assert.Contains("新人を採用 1/", output);
		Assert.Contains("目指す道を変更\nアイドルへの道\nLv.1「研究生」", output);
		Assert.Contains("600\n春川ミナ\n", output);
		// The roster (menu 2) now lists the artist in the slot instead of 新人募集.
		Assert.Contains("ｼｽﾃﾑ\n春川ミナ\n戻る", output);
	}

	[Fact]
	public void AMethodTheFundsCannotPayIsRefused()
	{
		using var host = new GameHost();
		// Page 1's first audition costs 1,200万; a new office has 1,000万.
		string output = host.Run(NewGame + OpenRecruit + "key RIGHT\nwait 5\nkey SELECT\nwait 30\nscreen\n");
		Assert.Contains("資金が足りません…", output);
		Assert.Contains("新人を募集出来ます", output);
		Assert.DoesNotContain("スカウト開始", output);
		Assert.DoesNotContain("を開始しました", output);
	}

	[Fact]
	public void TheSearchFindsOnlyResidentsInTheMethodsRankAndKind()
	{
		MyFormBase.font_ = new bririlin.unity.ui.Font(12);
		MyFormBase.Rnd = new java.util.JRandom();
		MyFormBase.ModeForm = 0;
		MyFormBase.MainMode = 0;
		MyFormBase.RecordMax = 0;
		Array.Clear(MyFormBase.EventMode);
		// 0 findable; 1 above the method's rank; 2 an audition-only kind; 3 already taken; 4 findable kind 2
		int[][] rows = { new[] { 1, 0, 2 }, new[] { 3, 0, 2 }, new[] { 1, 1, 2 }, new[] { 1, 0, 3 }, new[] { 1, 2, 2 } };
		MyFormBase.ZyuminMax = rows.Length;
		for (int i = 0; i < rows.Length; i++)
		{
			MyFormBase.ZyuminRank[i] = rows[i][0];
			MyFormBase.ZyuminSyurui[i] = rows[i][1];
			MyFormBase.ZyuminEnabled[i] = rows[i][2];
		}
		MyFormBase.BosyuName[0] = "三鷹周辺";
		MyFormBase.BosyuSyurui[0] = 0;
		MyFormBase.BosyuHakkenRank[0] = 1;
		MyFormBase.BosyuHakkenMax[0] = 5;
		MyFormBase.ArtistBosyuIndex[0] = 0;
		MyFormBase.ArtistBosyuNow[0] = 140;
		MyFormBase.AddEvent(1, 0, 0);

		new GameForm().DoEvent();

		Assert.Equal(2, MyFormBase.ZyuminListMax);
		Assert.Equal(new[] { 0, 4 }, MyFormBase.ZyuminList.Take(2).Order());
		Assert.Equal(0, MyFormBase.ArtistBosyuNow[0]);
	}
}
