using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A tooltip bubble: its text, shown while it is open.
/// </summary>
public class ToolTipUI : UIBase
{
	[SerializeField] private Text txtToolTip = null;

	public void SetString(string toolTip)
	{
		UIUtil.SetText(txtToolTip, toolTip);
	}

	public void SetString(int stringID, object[] args)
	{
		UIUtil.SetText(txtToolTip, stringID, args);
	}
}
