/// <summary>
/// The home menu box opened over the other scenes; it carries the same quick menu as the main
/// menu.
/// </summary>
public class HomeMenuBoxUI : PopupBase
{
	public MainMenuQuickMenuUI quickMenuUI { get; private set; }

	public override void Init()
	{
		base.Init();

		if (null == quickMenuUI)
		{
			quickMenuUI = MakeUI<MainMenuQuickMenuUI>(gameObject, new UIResc("MainMenu", resc: "MainMenuQuickMenuUI"), true, false);
			quickMenuUI.Init();
		}
	}

	public override bool Shuts()
	{
		SetActive(false);
		return true;
	}
}
