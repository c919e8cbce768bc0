/// <summary>
/// Guide pages over the main menu, closed by the back key or its frame.
/// </summary>
public class MainMenuGuideUI : PopupBase
{
	public static MainMenuGuideUI Open()
	{
		return MainUI.ActiveUI<MainMenuGuideUI>(UI.MainMenuGuideUI, new UIResc("MainMenu", "MainMenuGuideUI"), 950);
	}

	public override bool Shuts()
	{
		SetActive(false);
		return true;
	}
}
