/*
 * Checks how a new game begins and how office time advances. One test plays the whole program in
 * GameHost; the other two work on state built in-process by GameState.StartOffice. The first names
 * the office through the text panel. The second steps MainProcess hour by hour across a week
 * boundary. The third runs Update across a month change with GAME_SAVE_DIR pointing at a temporary
 * folder, then checks the system save and the slot's record.
 */
using System.Reflection;
using bririlin.unity.io;
using bririlin.unity.ui;
using bririlin.unity.util;
using form;
using main;

namespace Game.Tests;

public class NewGameTests
{
	[Fact]
	public void NamingTheOfficeStartsTheGameAndTheOfficeRunsAMonth()
	{
		using var host = new GameHost();
		// スタート, slot 1: the panel is cancelled, then given a banned name, then 青空事務所;
		// the five pages of the first tutorial talk, then a month of office time.
		string output = host.Run("wait 200\nkey SELECT\nwait 20\nkey SELECT\nwait 20\ncancel\nwait 10\nscreen\n"
			+ "key SELECT\nwait 20\ntype 死ね事務所\nwait 10\nscreen\n"
			+ "key SELECT\nwait 20\ntype 青空事務所\nwait 60\nscreen\nkey SELECT\nwait 30\nscreen\n"
			+ "key SELECT\nwait 30\nkey SELECT\nwait 30\nkey SELECT\nwait 30\nkey SELECT\nwait 620\nscreen\n");
		// The name panel prints this line each time it opens, so three openings (cancelled,
		// banned, accepted) split the output into four parts.
		string[] panels = output.Split("[panel] 事務所名: ほがらか事務所\n");
		Assert.Equal(4, panels.Length);
		Assert.Contains("データを選択してください", panels[1]);
		Assert.DoesNotContain("秘山ひしょ子", panels[1]);
		Assert.StartsWith("[toast] 不可使用禁用词，请重试\n", panels[2]);
		Assert.DoesNotContain("秘山ひしょ子", panels[2]);
		Assert.Contains("1,000\n新人を募集\n", panels[3]);
		Assert.Contains("会話ウィンドウ\nこんにちわ!!\n", panels[3]);
		Assert.Contains("これから、青空事務所の秘書を\n", panels[3]);
		// From the last place the secretary's name is drawn onward, the funds and the button
		// remain but the talk window is gone.
		string last = panels[3].Substring(panels[3].LastIndexOf("秘山ひしょ子"));
		Assert.Contains("1,000\n新人を募集\n", last);
		Assert.DoesNotContain("会話ウィンドウ", last);

		// The month change wrote the suspend save: the slot window shows it.
		string title = host.Run("wait 200\nkey SELECT\nwait 20\nscreen\n");
		Assert.Contains("青空事務所\n 1年 2月1週\n1,000万円\n空きスロット\n", title);
	}

	[Fact]
	public void TheWeekTurnsAfterADaysWidthOfHoursWhileNothingIsOpen()
	{
		GameForm game = GameState.StartOffice();
		MyFormBase.TimeDay = 0;
		// This is two hours before the week ends; while ModeForm 14 is open, a step must leave the
		// clock where it was.
		MyFormBase.TimeHour = MyFormBase.TimeDayWidth - 2;
		MyFormBase.ModeForm = 14;
		game.MainProcess(1);
		Assert.Equal(MyFormBase.TimeDayWidth - 2, MyFormBase.TimeHour);

		MyFormBase.ModeForm = 0;
		game.MainProcess(1);
		// With ModeForm 0, one step adds an hour, and the next step wraps TimeHour to 0 and
		// TimeDay to 1 without setting autoSave_.
		Assert.Equal((0, MyFormBase.TimeDayWidth - 1), (MyFormBase.TimeDay, MyFormBase.TimeHour));
		game.MainProcess(1);
		Assert.Equal((1, 0), (MyFormBase.TimeDay, MyFormBase.TimeHour));
		Assert.False(game.autoSave_);
	}

	[Fact]
	public void TheMonthChangeWritesTheSuspendSave()
	{
		// Each run gets its own folder, so saves from other tests or runs cannot be read.
		string dir = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));
		string old = Environment.GetEnvironmentVariable("GAME_SAVE_DIR");
		Environment.SetEnvironmentVariable("GAME_SAVE_DIR", dir);
		try
		{
			GameForm game = GameState.StartOffice();
			AppData.currentSaveSlot_ = 1;
			// The last hour of 1年12月4週: the next step is month 1 of year 2.
			MyFormBase.TimeDay = 47;
			MyFormBase.TimeHour = MyFormBase.TimeDayWidth - 1;
			game.Update();

			Assert.Equal((48, 0), (MyFormBase.TimeDay, MyFormBase.TimeHour));
			Assert.False(game.autoSave_);
			AppData ap = AppData.GetInstance();
			// Slot 1 is added to each base index: ints 8+1 and strs 6+1 are the slot's system
			// entries, and record store 2+1 holds its game data.
			Assert.Equal(20101, ap.sysSave_.ints[8 + 1]);
			Assert.Equal("青空事務所", ap.sysSave_.strs[6 + 1]);
			Assert.NotEmpty(RecordStore.ReadRecord(2 + 1, 1));
		}
		finally
		{
			// Runs even when an assert fails, so the variable is restored and the folder removed.
			Environment.SetEnvironmentVariable("GAME_SAVE_DIR", old);
			if (Directory.Exists(dir))
				Directory.Delete(dir, true);
		}
	}
}
