/*
 * Drives a fresh Game through startup. A guest reaching the main menu sees its modes, a level
 * label and a non-empty account name. The login scene, reached from the logo scene, shows the
 * client's own strings before any patch.
 */
using UnityEngine.SceneManagement;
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

	[Fact]
	public void LoginScreenShowsTheClientsOwnStringsBeforeThePatch()
	{
		using (Game game = new Game())
		{
			SceneManager.LoadScene("LogoScene");
			Assert.True(Frames.Until(() => "LoginScene" == Game.Scene && ScreenText.Dump().Contains("button_Guest")));
			Assert.Contains("txtBtnTutorial \"튜토리얼\"", ScreenText.Dump());
		}
	}
}
