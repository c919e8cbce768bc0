/// <summary>
/// The screens of the quick match scene: one sub-scene screen for each opponent kind, each in the
/// slot of its UIType.
/// </summary>
public class QuickMatchSceneUIX : QuickMatchSceneUI
{
	public new enum UIType
	{
		vsCom = QuickMatchSceneUI.UIType.Max,
		vsUser,
		vsFriend,
		Max,
	}

	public override void Init()
	{
		NewBases((int)UIType.Max);
		base.Init();
	}

	public T ActiveSubSceneUI<T>(UIType type, bool isActive = true) where T : UIBase
	{
		T script = Active<T>((int)type, new UIResc("QuickMatch", typeof(T).Name), null, false, true);
		if (null != script)
			script.SetActive(isActive);
		return script;
	}

	public void InactiveSubSceneUI<T>(UIType type) where T : UIBase
	{
		T script = GetUI<T>((int)type);
		if (null != script)
			script.SetActive(false);
	}
}
