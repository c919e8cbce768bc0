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

	public void OnClickPause()
	{
		AppSound.PlayUISound(UIEffectSound.Ok);
		Match.Instance.gameInterface.OnPause(!Match.Instance.gameInfo.pause);
	}

	public void OnClickExit()
	{
		AppSound.PlayUISound(UIEffectSound.Cancel);
		Match.Instance.gameInterface.OnGameExit();
	}
}
