namespace Game.Tests;

public class DebugTests
{
	[Fact]
	public void KeyZeroOpensTheDebugMenuAndTheMoneyCheatRaisesTheFunds()
	{
		using var host = new GameHost();
		// POUND opens DebugForm only with the debug setting; here it must do nothing.
		// 描画系測定 (the third row) is turned on, drawn for some frames, and off again.
		string output = host.Run(RecruitTests.NewGame + "key POUND\nwait 5\nscreen\nkey 0\nwait 5\nscreen\n"
			+ "key DOWN\nwait 3\nkey DOWN\nwait 3\nkey RIGHT\nwait 30\nscreen\nkey RIGHT\nwait 3\nscreen\n"
			+ "key DOWN\nwait 3\nkey DOWN\nwait 3\nkey DOWN\nwait 3\nkey SELECT\nwait 5\nscreen\n");
		Assert.DoesNotContain("1,000 円", output);
		int menu = output.IndexOf("ﾃﾞﾊﾞｯｸﾞｳｨﾝﾄﾞｳ 1");
		Assert.True(menu > 0, output);
		string after = output.Substring(menu);
		Assert.Contains("資金増額", after);
		int measure = after.IndexOf("ｵﾌｽｸ ");
		Assert.True(measure > 0, output);
		Assert.DoesNotContain("ｵﾌｽｸ ", after.Substring(after.IndexOf("ﾃﾞﾊﾞｯｸﾞｳｨﾝﾄﾞｳ", measure)));
		// 資金増額 adds 1,000,000万 and returns to the office.
		Assert.Contains("1,001,000\n", after);
		Assert.DoesNotContain("ﾃﾞﾊﾞｯｸﾞｳｨﾝﾄﾞｳ", after.Substring(after.IndexOf("1,001,000")));
	}

	[Fact]
	public void WithTheDebugSettingDebugFormChangesTheFunds()
	{
		using var host = new GameHost();
		string output = host.Run(RecruitTests.NewGame + "key POUND\nwait 5\nscreen\nkey RIGHT\nwait 3\nkey RIGHT\nwait 3\nkey LEFT\nwait 3\nscreen\n"
			+ "key SOFT2\nwait 5\nscreen\n", ("GAME_DEBUG", "1"));
		Assert.Contains("資金\n1,000 円", output);
		Assert.Contains("資金\n11,000 円", output);
		// Back in the office the funds are the changed ones.
		string office = output.Substring(output.LastIndexOf("戻る"));
		Assert.Contains("\n11,000\n", office);
		Assert.Contains("情報\nメニュー", office);
	}
}
