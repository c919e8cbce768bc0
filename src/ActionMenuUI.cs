using UnityEngine;

/// <summary>
/// The in-match menu: the guide, pausing and leaving the match.
/// </summary>
public class ActionMenuUI : UIBase
{
	public System.Action onTutorialGuide;

	public void OnClickGuide()
	{
		AppSound.PlayUISound(UIEffectSound.Ok);
		if (null != onTutorialGuide)
			onTutorialGuide();
	}

	/// <summary>
	/// In the tutorial the time-out opens its popup (practise batting or pitching, or leave);
	/// elsewhere it pauses the match or lets it go on.
	/// </summary>
	public void OnClickPause()
	{
		AppSound.PlayUISound(UIEffectSound.Ok);
		GamePlayScene scene = Object.FindObjectOfType<GamePlayScene>();
		if (Match.Instance.gameMgr.isTutorialGame && null != scene && null != scene.sceneUI.uiTutorial && null != scene.sceneUI.uiTutorial.tutorialPauseUI.onTime)
		{
			scene.sceneUI.uiTutorial.tutorialPauseUI.onTime();
			return;
		}
		Match.Instance.gameInterface.OnPause(!Match.Instance.gameInfo.pause);
	}

	public void OnClickExit()
	{
		AppSound.PlayUISound(UIEffectSound.Cancel);
		Match.Instance.gameInterface.OnGameExit();
	}
}
