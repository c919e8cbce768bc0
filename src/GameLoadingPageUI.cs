using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The page that covers the move into a match, with a loading tip. It stays over the scene change;
/// the match hides it when it is ready.
/// </summary>
public class GameLoadingPageUI : UIBase
{
	[SerializeField] private Text txtTip = null;

	public static GameLoadingPageUI Open()
	{
		GameLoadingPageUI ui = MainUI.ActiveUI<GameLoadingPageUI>(UI.GameLoadingPage, new UIResc("Common", "GameLoadingPageUI"), 1000, true, true);
		if (null != ui)
			UIUtil.SetText(ui.txtTip, Manage.Utility.GetRandomStringTip());
		return ui;
	}
}
