/// <summary>
/// The screens of the Today mode scene: the match prediction, the one-pick lobby and the result
/// of a simulated match, each in the slot of its UIType.
/// </summary>
public class TodayModeSceneUI : UIManager
{
	public enum UIType
	{
		Prediction = 0,
		Pick_Lobby,
		MatchResult,
		Max,
	}

	public override void Init()
	{
		NewBases((int)UIType.Max);
		base.Init();
	}

	public T ActiveSubSceneUI<T>(UIType type, bool isActive = true) where T : UIBase
	{
		string contents = (type == UIType.MatchResult) ? "Match" : "TodayMode";
		T script = Active<T>((int)type, new UIResc(contents, typeof(T).Name), null, false, true);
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
