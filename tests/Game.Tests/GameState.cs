using System.Reflection;
using bririlin.unity.io;
using bririlin.unity.ui;
using bririlin.unity.util;
using form;
using main;

namespace Game.Tests;

// Sets the game's own state up in-process, for tests of its rules.
static class GameState
{
	// The text tables, as BootForm.Load reads them from the downloaded jar.
	public static void LoadTables()
	{
		JarInflater jar = new JarInflater(AppData.GetInstance().PhpDlFile2(null, "data.jar"));
		foreach (FieldInfo f in typeof(AppData).GetFields(BindingFlags.Public | BindingFlags.Static))
			if (f.Name.EndsWith("Texts_") && f.Name != "manualTexts_")
				f.SetValue(null, StringUtil.LoadStringArray(jar, f.Name.Replace("Texts_", ".txt"), true));
	}

	// A new game of 青空事務所 in the office view, its first tutorial already told and no event queued.
	public static GameForm StartOffice()
	{
		AppData ap = AppData.GetInstance();
		LoadTables();
		MyFormBase.Rnd = new java.util.JRandom();
		MyFormBase.font_ = new Font(12);
		ap.resSound_ = ap.resLiveHall_ = ap.resEvent_ = new ResourceManager();
		ap.InitSystemSaveData();
		ap.NewGame("");
		MyFormBase.OfficeName = "青空事務所";
		MyFormBase.HelpTalk[0] = MyFormBase.HelpTalk[12] = 1;
		Array.Clear(MyFormBase.EventMode);
		Array.Clear(MyFormBase.HumanEnabled);
		MyFormBase.EventMax = MyFormBase.MainMode = MyFormBase.ModeForm = MyFormBase.ModeMenu = MyFormBase.PanelMode = 0;
		GameForm game = new GameForm();
		game.Init();
		return game;
	}
}
