using UnityEngine.UI;
using Xunit;

public class StartTests
{
	[Fact]
	public void GuestReachesTheMainMenuWithItsModes()
	{
		using (Game game = new Game())
		{
			game.ToMainMenu();

			Assert.Equal("MainMenuScene", Game.Scene);
			string screen = ScreenText.Dump();
			Assert.Contains("QUICK MATCH", screen);
			Assert.Contains("Lv.1", screen);
			Assert.False(string.IsNullOrEmpty(Singleton<UserInfo>.Inst.accountName));
		}
	}
}
