using System.Diagnostics;

// The game keeps its state in statics, so tests that call its code in-process must not run side by side.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests;

// Runs the game as the player does: the host program with an input script, in its own save folder.
// Run gives what the program printed: the screens, then the log.
public sealed class GameHost : IDisposable
{
	public string SaveDir { get; } = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));

	public string Run(string script, params (string Name, string Value)[] env)
	{
		string scriptFile = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".txt");
		File.WriteAllText(scriptFile, script);
		var psi = new ProcessStartInfo("dotnet") { RedirectStandardOutput = true, RedirectStandardError = true };
		psi.ArgumentList.Add(Path.Combine(AppContext.BaseDirectory, "Game.dll"));
		psi.ArgumentList.Add(scriptFile);
		psi.Environment["GAME_SAVE_DIR"] = SaveDir;
		psi.Environment["GAME_SEED"] = "1";
		foreach (var (name, value) in env)
			psi.Environment[name] = value;
		using var p = Process.Start(psi)!;
		var err = p.StandardError.ReadToEndAsync();
		string output = p.StandardOutput.ReadToEnd();
		p.WaitForExit();
		File.Delete(scriptFile);
		Assert.True(p.ExitCode == 0, "exit " + p.ExitCode + "\n" + output + "\n" + err.Result);
		return output + err.Result;
	}

	// One run in a save folder of its own.
	public static string Play(string script)
	{
		using var host = new GameHost();
		return host.Run(script);
	}

	// n presses of key, each followed by a wait.
	public static string Keys(int n, string key, int wait = 30)
	{
		return string.Concat(Enumerable.Repeat("key " + key + "\nwait " + wait + "\n", n));
	}

	// A new game; 所属 → 新人募集 → 三鷹周辺 until the search ends (43); hire; path 28 → 40; the talks; back in the office.
	public static readonly string Hired = "wait 200\nkey SELECT\nwait 20\nkey SELECT\nwait 20\ntype テスト事務所\nwait 300\n"
		+ Keys(5, "SELECT") + "key SOFT2\nwait 30\n" + Keys(5, "SELECT")
		+ string.Concat(Enumerable.Repeat("wait 60\nkey SELECT\n", 11))
		+ "wait 30\n" + Keys(3, "SELECT") + "wait 70\n" + Keys(6, "SELECT");

	public void Dispose()
	{
		if (Directory.Exists(SaveDir))
			Directory.Delete(SaveDir, true);
	}
}
