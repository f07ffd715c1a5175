using static Game.Tests.GameHost;
using System.Reflection;
using bririlin.unity.io;
using bririlin.unity.ui;
using bririlin.unity.util;
using form;
using main;

namespace Game.Tests;

public class AwardTests
{
	// Short script notation: w60 = wait 60, S = screen, type:X, any other word is a key.
	static string Play(string spec)
	{
		var lines = spec.Split(' ', StringSplitOptions.RemoveEmptyEntries).Select(t =>
			t == "S" ? "screen" : t[0] == 'w' && char.IsDigit(t[1]) ? "wait " + t.Substring(1) : t.StartsWith("type:") ? "type " + t.Substring(5) : "key " + t);
		return GameHost.Play(string.Join("\n", lines) + "\n");
	}

	static string Repeat(int n, string s) => string.Concat(Enumerable.Repeat(s + " ", n));

	const string NewGame = "w200 SELECT w20 SELECT w20 ";

	[Fact]
	public void TheAwardDayEndsInTheCeremony()
	{
		// From the song out: the office, a talk of four pages, the weeks to 12月3週; then a key a step
		// through event 16's talk, 62 (the nominees walk in), the ceremony and the talk after it.
		using var host = new GameHost();
		string output = host.Run(SongTests.Song + "key SOFT2\nwait 65\n" + Keys(4, "SELECT", 30) + "wait 2100\nscreen\n"
			+ string.Concat(Enumerable.Repeat("key SELECT\nwait 60\nscreen\n", 33)));
		string award = output.Substring(output.IndexOf("今年も各社音楽賞が発表される\n"));
		Assert.Contains("なんと春川ミナさんがエントリ\nーされました!!", award);
		Assert.Contains("ﾋﾟｺﾋﾟｺ音楽賞の\n発表会場へ入ります", award);
		Assert.Contains("第 1回 ﾋﾟｺﾋﾟｺ音楽賞\nこちらの4名です!!\n", award);
		Assert.Contains("第 1回 ﾋﾟｺﾋﾟｺ音楽賞\nテスト事務所 春川ミナさん\n", award);
		Assert.Contains("第 1回 ﾋﾟｺﾋﾟｺ音楽賞\nﾋﾟｺﾋﾟｺ 横山ノッコさん!!\n", award);
		Assert.Contains("横山ノッコさんには賞金50万円と", award);
		// She did not win: no prize, and the office again.
		string after = award.Substring(award.IndexOf("惜しくも受賞を逃しましたが、\n次回こそ獲得を狙いましょう!!"));
		Assert.Contains("\n1,005\n春川ミナ\n", after);
		Assert.Contains("情報\nメニュー", after);
	}

	[Fact]
	public void Week84EndsTheTrialAtTheStore()
	{
		string output = Play(NewGame + "type:青空事務所 w60 SELECT w30 SELECT w30 SELECT w30 SELECT w30 SELECT w1784 SELECT w51 SELECT w51 SELECT w51 SELECT w51 SOFT2 w51 SELECT w51 SELECT w51 SELECT w51 "
			+ "SELECT w204 SELECT w51 SOFT2 w6579 SELECT w51 SELECT w51 SELECT w51 SOFT2 w51 SELECT w51 SELECT w51 SELECT w1122 SELECT w51 SELECT w51 SELECT w51 SELECT w51 SOFT2 w51 "
			+ "SELECT w2244 S " + Repeat(6, "SELECT w30 S"));
		Assert.Contains("おつかれさまでした。ここで\nLite版は終了となります。", output);
		Assert.Contains("それではまた会いましょう。", output);
		Assert.Contains("それではまた会いましょう。\n\n\n\n秘山ひしょ子\n[browser] market://details?id=com.example.agency\n", output);
	}

	[Fact]
	public void AMoveAcceptedOpensTheMiddleOffice()
	{
		// Debug row 5: the funds, then 事務所ﾗﾝｸｱｯﾌﾟ; the estate agent comes within the week.
		string debug = "0 w5 " + Repeat(5, "DOWN w3");
		string output = Play(NewGame + "type:青空事務所 w60 " + Repeat(5, "SELECT w30") + " w70 " + debug + "SELECT w5 " + debug + Repeat(15, "RIGHT w3")
			+ "SELECT w20 S SELECT w20 SELECT w20 SOFT2 w150 S SELECT w20 SELECT w20 SELECT w20 S SELECT w20 S SELECT w20 S SELECT w20 S");
		Assert.Contains("事務所のランクが\n2ツ星になりました!!", output);
		Assert.Contains("初めまして、わたしは近所で不\n動産業を営む者です。", output);
		Assert.Contains("事務所を移転しますか\n費用　5,000万円\nはい\nいいえ", output);
		Assert.Contains("中堅事務所への引っ越しが\n完了しました!!", output);
		// Paid 5,000万; two artist slots now.
		string office = output.Substring(output.IndexOf("中堅事務所への引っ越しが"));
		Assert.Contains("\n996,000\n新人を募集\n新人を募集\n", office);
	}

	[Fact]
	public void TheLabelsAwardGoesToItsTopSellerOnlyWhenSalesAndLivesReachTheMark()
	{
		GameForm game = GameState.StartOffice();
		int r = MyFormBase.RecordPointIndex[1];
		MyFormBase.HumanMax = 2;
		MyFormBase.HumanZyumin[0] = 3;
		MyFormBase.HumanZyumin[1] = 4;
		MyFormBase.HumanEnabled[0] = MyFormBase.HumanEnabled[1] = 1;
		MyFormBase.HumanRecord[0] = MyFormBase.HumanRecord[1] = r;
		MyFormBase.HumanYearUriage[0] = MyFormBase.RecordToroUriage[r];
		MyFormBase.HumanYearUriage[1] = MyFormBase.RecordToroUriage[r] + 1;
		MyFormBase.ZyuminLiveYearAll[3] = MyFormBase.RecordToroLiveMax[r];
		MyFormBase.ZyuminLiveYearAll[4] = MyFormBase.RecordToroLiveMax[r] - 1;

		// The better seller lacks the lives, so the other one wins.
		Array.Clear(MyFormBase.EventMode);
		MyFormBase.ModeForm = 0;
		MyFormBase.AddEvent(16, r, 0);
		game.DoEvent();
		int w = MyFormBase.DexZyusyoIndex;
		Assert.Equal((1, 3), (MyFormBase.LiveHumanZisya[w], MyFormBase.LiveHumanZyumin[w]));
		Assert.Equal((1, 3), (MyFormBase.RecordZyusyoMax[r], MyFormBase.RecordZyusyoZyumin[r][0]));

		// One sale short: an outside nominee wins and nothing is recorded.
		MyFormBase.ModeForm = 0;
		MyFormBase.HumanYearUriage[0]--;
		MyFormBase.AddEvent(16, r, 0);
		game.DoEvent();
		Assert.Equal(0, MyFormBase.LiveHumanZisya[MyFormBase.DexZyusyoIndex]);
		Assert.Equal(1, MyFormBase.RecordZyusyoMax[r]);
	}

	[Fact]
	public void TheSecondStarNeedsAnAwardAndTheThirdAlsoTheMiddleOffice()
	{
		GameForm game = GameState.StartOffice();
		Array.Fill(MyFormBase.NewsTalk, 1);
		// The week's 60% hour checks the rank; event 12 then raises it at once.
		int Step()
		{
			int star = MyFormBase.KaishaStar;
			Array.Clear(MyFormBase.EventMode);
			MyFormBase.EventMax = MyFormBase.ModeForm = 0;
			MyFormBase.TimeHour = MyFormBase.TimeDayWidth * 60 / 100 - 1;
			game.MainProcess(1);
			return MyFormBase.KaishaStar - star;
		}
		Assert.Equal(0, Step());
		MyFormBase.RecordZyusyoMax[0] = 1;
		Assert.Equal((1, 25), (Step(), MyFormBase.ModeForm));

		MyFormBase.RecordZyusyoMax[1] = MyFormBase.RecordZyusyoMax[2] = 1;
		Assert.Equal(0, Step());
		MyFormBase.KaishaOffice = 1;
		Assert.Equal((1, 3), (Step(), MyFormBase.KaishaStar));
	}
}
