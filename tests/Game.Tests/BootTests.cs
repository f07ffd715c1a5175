/*
 * Boots the real program and checks that the first-launch setup runs once per save folder, and
 * that the server setting can end the boot in an error dialog or lead to the version-up.
 */
namespace Game.Tests;

public class BootTests
{
	[Fact]
	public void BootsToTheTitleAndRemembersTheFirstLaunch()
	{
		using var host = new GameHost();
		string first = host.Run("wait 200\nscreen\n");
		Assert.Contains("初回起動時の初期化", first);
		Assert.Contains("スタート", first);
		Assert.Contains("Lite版", first);

		// Same host and save folder, so the second boot skips the setup.
		string second = host.Run("wait 200\nscreen\n");
		Assert.DoesNotContain("初回起動時の初期化", second);
		Assert.Contains("スタート", second);
	}

	[Fact]
	public void AnUnreachableServerShowsTheErrorAndEnds()
	{
		using var host = new GameHost();
		string output = host.Run("wait 200\nscreen\n", ("GAME_SERVER", "offline"));
		Assert.Contains("[dialog] ｴﾗｰ", output);
		Assert.DoesNotContain("スタート", output);
	}

	[Fact]
	public void ANewerServerVersionLeadsToTheVersionUp()
	{
		using var host = new GameHost();
		string output = host.Run("wait 5\nscreen\nkey SELECT\nwait 5\n", ("GAME_SERVER", "newer"));
		Assert.Contains("ｱﾌﾟﾘのﾊﾞｰｼﾞｮﾝｱｯﾌﾟを行います", output);
		Assert.Contains("[versionup]", output);
	}
}
