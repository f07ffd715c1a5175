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

		string second = host.Run("wait 200\nscreen\n");
		Assert.DoesNotContain("初回起動時の初期化", second);
		Assert.Contains("スタート", second);
	}
}
