/// <summary>
/// The screens of a match the user watches: as when he plays, without his controls.
/// </summary>
public class SingleViewModuleUI : SinglePlayModuleUI
{
	public SingleViewModuleUI()
	{
		sceneUI = null;
	}

	public SingleViewModuleUI(GamePlaySceneUI sUI)
	{
		sceneUI = sUI;
	}

	protected override bool isControlUI { get { return false; } }

	public override Match.PlayModuleType GetModuleType()
	{
		return Match.PlayModuleType.SingleView;
	}
}
