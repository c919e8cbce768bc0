using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A control button of the match screens with its label.
/// </summary>
public class CommonControlItemUI : UIBase
{
	[SerializeField] private Text txt_Name;

	public void SetText(int stringID)
	{
		UIUtil.SetText(txt_Name, stringID);
	}
}
