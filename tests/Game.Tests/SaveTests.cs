/*
 * Exercises saving and loading at two levels. Most tests play PlayAndSave through GameHost, then
 * run the same host again on its save folder, sometimes after changing the slot's record file
 * rs2/0.rec, and read the title's slot window or the resumed office. The last three tests call
 * game code directly: ContinueGame on a TitleForm wired by reflection, and round trips through
 * GameForm.Serialize/Deserialize and through SaveData.Write followed by Serialize_sys. Each round
 * trip must restore the zeroed fields and leave no byte of the stream unread.
 */
using System.Reflection;
using bririlin.unity.io;
using bririlin.unity.util;
using form;
using main;

namespace Game.Tests;

public class SaveTests
{
	// New game 「テスト事務所」 in slot 1 and its tutorial; a scout (400万) and its talk; a week on, セーブ from menu ｼｽﾃﾑ.
	const string PlayAndSave = "wait 200\nkey SELECT\nwait 20\nkey SELECT\nwait 20\ntype テスト事務所\nwait 50\n"
		+ "key SELECT\nwait 20\nkey SELECT\nwait 20\nkey SELECT\nwait 20\nkey SELECT\nwait 20\nkey SELECT\nwait 20\n"
		+ "key SOFT2\nwait 10\nkey SELECT\nwait 5\nkey SELECT\nwait 5\nkey SELECT\nwait 40\nkey SELECT\nwait 20\nkey SELECT\nwait 140\n"
		+ "key SOFT2\nwait 10\nkey DOWN\nwait 2\nkey DOWN\nwait 2\nkey DOWN\nwait 2\nkey DOWN\nwait 2\nkey SELECT\nwait 5\nkey SELECT\nwait 2\nscreen\n";

	// スタート opens the slot window; SELECT on the regular save opens 続きから/最初から/削除する.
	const string SlotMenu = "wait 200\nkey SELECT\nwait 20\nscreen\nkey SELECT\nwait 5\n";

	[Fact]
	public void ASaveFromTheSystemMenuContinuesInTheNextRun()
	{
		using var host = new GameHost();
		string saved = host.Run(PlayAndSave);
		// Captures the scout line with its days left; 600 is the 1,000万 start less the 400万 scout.
		// The resumed game must show the same text.
		string scout = System.Text.RegularExpressions.Regex.Match(saved, "600\n新人を募集\n三鷹周辺でｽｶｳﾄ\nあと\n\\d+日\n").Value;
		Assert.NotEmpty(scout);
		Assert.Contains("ゲームセーブ完了", saved);

		// 続きから, then menu 情報 → 事務所
		string resumed = host.Run(SlotMenu + "key SELECT\nwait 2\nscreen\n"
			+ "key SOFT2\nwait 10\nkey DOWN\nwait 2\nkey DOWN\nwait 2\nkey DOWN\nwait 2\nkey SELECT\nwait 5\nkey SELECT\nwait 5\nscreen\n");
		// The slot window must show no suspend save, then the regular save's office, week and
		// funds.
		Assert.Contains("セーブデータを読込\n中断データなし\nテスト事務所\n 1年 1月2週\n600万円\n", resumed);
		Assert.Contains(scout, resumed);
		Assert.Contains("事務所情報\nテスト事務所\n", resumed);
	}

	[Fact]
	public void ASaveThatCannotBeWrittenIsToldToThePlayer()
	{
		using var host = new GameHost();
		host.Run("wait 200\n");
		// The slot's record is a folder, so the save cannot write it.
		Directory.CreateDirectory(Path.Combine(host.SaveDir, "rs2", "0.rec"));
		string output = host.Run(PlayAndSave);
		Assert.Contains("セーブに失敗しまし", output);
		Assert.DoesNotContain("ゲームセーブ完了", output);
	}

	[Fact]
	public void DeletingASaveEmptiesTheSlot()
	{
		using var host = new GameHost();
		host.Run(PlayAndSave);
		// 削除する, then はい on its question
		string deleted = host.Run(SlotMenu + "key DOWN\nwait 2\nkey DOWN\nwait 2\nkey SELECT\nwait 5\nscreen\nkey LEFT\nwait 2\nkey SELECT\nwait 5\n");
		Assert.Contains("今のセーブデータは\n消えてしまいます", deleted);

		// A new run must find the slot empty.
		string after = host.Run("wait 200\nkey SELECT\nwait 20\nscreen\n");
		Assert.Contains("セーブデータを読込\n中断データなし\n空きスロット\n", after);
	}

	[Fact]
	public void ABrokenSaveFailsToLoadWithTheCodesMessage()
	{
		using var host = new GameHost();
		host.Run(PlayAndSave);
		// The record is overwritten with a short array, so 続きから must fail and the office must
		// never be drawn.
		File.WriteAllBytes(Path.Combine(host.SaveDir, "rs2", "0.rec"), new byte[] { 0, 0, 0, 4, 1, 2 });
		string output = host.Run(SlotMenu + "key SELECT\nwait 5\nscreen\n");
		Assert.Contains("ロードに失敗しました", output);
		Assert.DoesNotContain("新人を募集", output);
	}

	[Fact]
	public void ANewGameAfterAFailedLoadStartsAsInAFreshRun()
	{
		using var host = new GameHost();
		host.Run(PlayAndSave);
		string record = Path.Combine(host.SaveDir, "rs2", "0.rec");
		byte[] saved = File.ReadAllBytes(record);
		// Keeps the first nine tenths of the record, so 1,000 bytes become 900 and the load runs
		// out partway.
		File.WriteAllBytes(record, saved[..(saved.Length * 9 / 10)]);
		// 続きから fails; its message is closed, and slot 2 starts a new game.
		string output = host.Run(SlotMenu + "key SELECT\nwait 5\nscreen\nkey SELECT\nwait 20\nkey RIGHT\nwait 5\nkey SELECT\nwait 20\n"
			+ "type 二号プロ\nwait 300\nscreen\n");
		// Only text after the failure is searched, so the panel and talk found there come from
		// slot 2's new game.
		string office = output.Substring(output.IndexOf("ロードに失敗しました"));
		Assert.Contains("1,000\n新人を募集\n", office);
		Assert.Contains("会話ウィンドウ\nこんにちわ!!\n", office);
	}

	[Fact]
	public void AnEmptySlotSaysThereIsNoSave()
	{
		// The TitleForm is never initialised, so its private fields apdat_, canvas_ and formMan_
		// are given the singletons by reflection before ContinueGame runs.
		TitleForm title = new TitleForm();
		foreach (var (name, value) in new (string, object)[] { ("apdat_", AppData.GetInstance()), ("canvas_", bririlin.unity.ui.Canvas.GetInstance()), ("formMan_", bririlin.unity.ui.FormManager.GetInstance()) })
			typeof(TitleForm).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(title, value);
		AppData.GetInstance().InitSystemSaveData();

		typeof(TitleForm).GetMethod("ContinueGame", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(title, null);

		// ContinueGame leaves its message as the top form; it is popped so the form stack is left
		// as it was found.
		object dialog = bririlin.unity.ui.FormManager.GetInstance().GetTopForm();
		Assert.Equal("セーブデータがありません", typeof(SubForm).GetField("text_", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog));
		bririlin.unity.ui.FormManager.GetInstance().Pop();
	}

	[Fact]
	public void AGameSaveRoundTripRestoresTheState()
	{
		GameState.LoadTables();
		// The tables must be loaded before NewGamePara. The chosen values are then set,
		// serialized, zeroed and read back.
		GameForm.NewGamePara();
		MyFormBase.OfficeName = "保存事務所";
		MyFormBase.TimeDay = 13;
		MyFormBase.Shikin = 600;
		int h = MyFormBase.AddHuman(0, 0);
		MyFormBase.HumanAverageX[h][1] = 11;
		MyFormBase.HumanAverageY[h][1] = -22;
		java.io.ByteArrayOutputStream os = new java.io.ByteArrayOutputStream();
		GameForm.Serialize(os);

		MyFormBase.OfficeName = "";
		MyFormBase.TimeDay = 0;
		MyFormBase.Shikin = 0;
		MyFormBase.HumanAverageX[h][1] = 0;
		MyFormBase.HumanAverageY[h][1] = 0;
		java.io.ByteArrayInputStream input = new java.io.ByteArrayInputStream(os.ToByteArray());
		GameForm.Deserialize(input);

		// Read returning -1 shows that Deserialize consumed exactly what Serialize wrote.
		Assert.Equal(-1, input.Read());
		Assert.Equal("保存事務所", MyFormBase.OfficeName);
		Assert.Equal(13, MyFormBase.TimeDay);
		Assert.Equal(600, MyFormBase.Shikin);
		Assert.Equal(11, MyFormBase.HumanAverageX[h][1]);
		Assert.Equal(-22, MyFormBase.HumanAverageY[h][1]);
	}

	[Fact]
	public void TheSystemSaveRoundTrips()
	{
		AppData.SaveData sys = new AppData.SaveData(16, 2, 10);
		sys.ints[4] = 7;
		sys.ints[6] = 10102;
		sys.lngs[0] = 123456789012L;
		sys.strs[2] = "保存事務所";
		MyFormBase.KidouKaisuu = 5;
		MyFormBase.SoundVolume[1] = 4;
		MyFormBase.KirokuName[1] = "記録事務所";
		MyFormBase.KirokuSuzi[1] = 900;
		// The last element is checked so the end of the array is covered as well as its start.
		MyFormBase.KirokuThemaLevel[MyFormBase.KirokuThemaLevel.Length - 1] = 3;
		java.io.ByteArrayOutputStream os = new java.io.ByteArrayOutputStream();
		// The SaveData block and the Serialize_sys block share one stream, so they must be read
		// back in the same order.
		sys.Write(os);
		GameForm.Serialize_sys(os);

		MyFormBase.KidouKaisuu = 0;
		MyFormBase.SoundVolume[1] = 0;
		MyFormBase.KirokuName[1] = "";
		MyFormBase.KirokuSuzi[1] = 0;
		MyFormBase.KirokuThemaLevel[MyFormBase.KirokuThemaLevel.Length - 1] = 0;
		java.io.ByteArrayInputStream input = new java.io.ByteArrayInputStream(os.ToByteArray());
		AppData.SaveData read = new AppData.SaveData(16, 2, 10);
		// Read must report success before the game's block is read from the rest of the stream.
		Assert.True(read.Read(input));
		GameForm.Deserialize_sys(input);

		Assert.Equal(-1, input.Read());
		Assert.Equal(new[] { 7, 10102 }, new[] { read.ints[4], read.ints[6] });
		Assert.Equal(123456789012L, read.lngs[0]);
		Assert.Equal("保存事務所", read.strs[2]);
		Assert.Equal(5, MyFormBase.KidouKaisuu);
		Assert.Equal(4, MyFormBase.SoundVolume[1]);
		Assert.Equal("記録事務所", MyFormBase.KirokuName[1]);
		Assert.Equal(900, MyFormBase.KirokuSuzi[1]);
		Assert.Equal(3, MyFormBase.KirokuThemaLevel[MyFormBase.KirokuThemaLevel.Length - 1]);
	}
}
