using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A difficulty row of the league start: its name, marked while chosen; a tap chooses it.
/// </summary>
public class LeagueStartSelectLevelItemUI : UIBase
{
	[SerializeField] private Text text_Name;
	[SerializeField] private GameObject go_Select;

	public System.Action<int> onSelectItem { get; set; }
	public int difficult { get; private set; }

	public void Apply(LeagueSettingDifficultData data)
	{
		difficult = data.difficult;
		UIUtil.SetText(text_Name, data.nameStringID);
	}

	public void SetSelect(bool isSelect)
	{
		UIUtil.SetActive(go_Select, isSelect);
	}

	public void OnClickItem()
	{
		AppSound.PlayUISound(UIEffectSound.MenuSelect);

		if (null != onSelectItem)
			onSelectItem(difficult);
	}
}
