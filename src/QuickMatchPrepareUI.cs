/// <summary>
/// The preparation of a match against another user: random matching, the room's settings and
/// the mode shown.
/// </summary>
public class QuickMatchPrepareUI : UIBase
{
	public System.Action onClickVersusRandom;
	public System.Action onApplySetting;
	public System.Action onApplyMode;

	public void OnClickVersusRandom()
	{
		if (null != onClickVersusRandom)
			onClickVersusRandom();
	}

	public void ApplySetting()
	{
		if (null != onApplySetting)
			onApplySetting();
	}

	public void ApplyMode()
	{
		if (null != onApplyMode)
			onApplyMode();
	}
}
