using System;
using Match;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class MatchTests
{
	static GameManager match { get { return Match.Instance.gameMgr; } }

	static bool UntilState(GameStateType state, float seconds)
	{
		return Frames.Until(() => null != match && state == match.GetGameState(), seconds);
	}

	/// <summary>
	/// Frames at real speed, the user swinging at every pitch when his side bats and pitching at
	/// once when it fields, until done.
	/// </summary>
	static bool PlayUntil(Func<bool> done, float seconds)
	{
		return Frames.Until(() =>
		{
			if (null != match && GameStateType.Ready2Hit == match.GetGameState() && false == match.gameInfo.pause)
			{
				if (match.attackTeam.isControl)
					Game.Call("ActionPlayUI", "OnClickSwing");
				else if (match.defenseTeam.isControl && false == match.gameInfo.isPitchStart)
					Game.Call("ActionPlayUI", "OnClickPitch");
			}
			return done();
		}, seconds);
	}

	/// <summary>
	/// The logo, then the login screen with its buttons.
	/// </summary>
	static void ToLoginScreen()
	{
		SceneManager.LoadScene("LogoScene");
		if (!Frames.Until(() => "LoginScene" == Game.Scene && ScreenText.Dump().Contains("button_Guest")))
			throw new InvalidOperationException("no login screen\n" + ScreenText.Dump());
		Frames.Run(3f);
	}

	/// <summary>
	/// The login screen's tutorial button and the Ok of its box: the match is loaded over the login
	/// screen and plays up to its first pitch.
	/// </summary>
	static void StartTutorial()
	{
		Game.Call("LoginSceneUI", "OnClickStartTutorial");
		Frames.Run(0.5f);
		Game.Call("MessageBoxUI", "OnOk");
		if (!UntilState(GameStateType.Ready2Hit, 60f))
			throw new InvalidOperationException("no first pitch\n" + ScreenText.Dump());
	}

	[Fact]
	public void TutorialIsPlayedFromTheLoginScreenAndLeftBackToIt()
	{
		using (Game game = new Game())
		{
			ToLoginScreen();
			StartTutorial();

			// The user's side bats first: he swings at the pitch.
			Assert.True(match.attackTeam.isMyTeam && match.attackTeam.isControl);
			Game.Call("ActionPlayUI", "OnClickSwing");
			Assert.True(UntilState(GameStateType.TurnEnd, 20f));
			Assert.Equal(1, match.defenseTeam.pitcher.pitchCount);
			Assert.True(match.gameInfo.isSwing);

			// Time out: the tutorial's popup stops the match.
			Game.Call("ActionMenuUI", "OnClickPause");
			Frames.Run(1f);
			Assert.Contains("Practise pitching", ScreenText.Dump());
			Assert.True(match.gameInfo.pause);

			Game.Call("TutorialPausePopupUI", "OnClickExit");
			Assert.True(Frames.Until(() => null == match && ScreenText.Dump().Contains("button_Guest")));
			Assert.DoesNotContain("TutorialPausePopupUI", ScreenText.Dump());

			// The login goes on from where the tutorial left it.
			Game.Call("LoginSceneUI", "OnClickGuest");
			Frames.Run(1f);
			Game.Call("MessageBoxUI", "OnOk");
			Assert.True(Frames.Until(() => Singleton<UserInfo>.Inst.accountID > 0));
			Frames.Run(1f);
			Game.Call("LoginSceneUI", "OnClickTouch");
			Assert.True(Frames.Until(() => "MainMenuScene" == Game.Scene));
		}
	}

	[Fact]
	public void ScoreboardFollowsAMatchAgainstTheComputer()
	{
		using (Game game = new Game())
		{
			game.ToMainMenu();
			Game.Call("QMButtonUI", "OnClickMenu");
			Assert.True(Frames.Until(() => null != UnityEngine.Object.FindObjectOfType<QuickMatchComSceneUI>()));
			Frames.Run(1f);
			Game.Call("QuickMatchComCompareUI", "OnClickStart");
			// While the match loads, its page shows one of the loading tips.
			Assert.True(Frames.Until(() => null != UnityEngine.Object.FindObjectOfType<GameLoadingPageUI>()
				&& StringTipTBL.GetList().Exists(tip => tip.szString == UnityEngine.Object.FindObjectOfType<GameLoadingPageUI>().GetComponentInChildren<Text>().text)));
			Assert.True(UntilState(GameStateType.Ready2Hit, 60f));

			// The user's side fields first: his pitcher throws, and the board shows the pitch.
			Assert.True(match.defenseTeam.isMyTeam);
			Assert.Contains("info_AwayTeam.txtScore \"0\"", ScreenText.Dump());
			Game.Call("ActionPlayUI", "OnClickPitch");
			Assert.True(PlayUntil(() => ScreenText.Dump().Contains("txt_kind"), 60f));
			string pitch = Manage.Utility.GetPitchTypeEngString(match.gameInfo.pitchTID);
			Assert.Contains("txt_kind \"" + pitch + "\"", ScreenText.Dump());

			// The first run shows on the board of the side that scored it.
			Assert.True(PlayUntil(() => 0 < match.gameInfo.gameScore.awayScore + match.gameInfo.gameScore.homeScore
				&& GameStateType.Ready2Hit == match.GetGameState(), 1800f));
			GameScoreboard score = match.gameInfo.gameScore;
			Assert.Contains("info_AwayTeam.txtScore \"" + score.awayScore + "\"", ScreenText.Dump());
			Assert.Contains("info_HomeTeam.txtScore \"" + score.homeScore + "\"", ScreenText.Dump());
		}
	}

	[Fact]
	public void FieldersThrowWhereTheUserChooses()
	{
		using (Game game = new Game())
		{
			ToLoginScreen();
			StartTutorial();

			// The user's side bats in the top half and fields in the bottom half: a ground ball with
			// nobody on third is thrown home, where no runner is forced, so nobody is out.
			Assert.True(PlayUntil(() => InningType.Bottom == match.gameInfo.inningType && GameStateType.Control == match.GetGameState()
				&& HitResult.GroundBall == match.gameInfo.hitResult && null == Match.Instance.GetPlayer(E_PLAYER_POSITION.ePP_RUNNER_3B), 900f));
			Assert.True(match.defenseTeam.isMyTeam);
			int outs = match.gameInfo.outCount;
			Player batter = match.attackTeam.curBatter;
			Assert.Contains("Home", ScreenText.Dump());
			Game.Call("DefenserControlUI", "OnThrow_HB");
			Assert.True(UntilState(GameStateType.TurnEnd, 30f));
			Assert.Equal(outs, match.gameInfo.outCount);
			Assert.Same(batter, Match.Instance.GetPlayer(E_PLAYER_POSITION.ePP_RUNNER_1B));
		}
	}
}
