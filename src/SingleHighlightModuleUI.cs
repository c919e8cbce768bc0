/// <summary>
/// The screens of highlights: watched like a match, without the user's controls.
/// </summary>
public class SingleHighlightModuleUI : SinglePlayModuleUI
{
	public SingleHighlightModuleUI()
	{
		sceneUI = null;
	}

	public SingleHighlightModuleUI(GamePlaySceneUI sUI)
	{
		sceneUI = sUI;
	}

	protected override bool isControlUI { get { return false; } }

	public override Match.PlayModuleType GetModuleType()
	{
		return Match.PlayModuleType.SingleHighlight;
	}
}
