using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A row of the pick point rules: the record and the points it gives, striped by row.
/// </summary>
public class Today1PickRuleItemUI : UIBase
{
	[SerializeField] Text txt_Record = null;
	[SerializeField] Text txt_Point = null;
	[SerializeField] GameObject go_EvenBg = null;

	public void Apply(string record, string point, bool isEven)
	{
		UIUtil.SetText(txt_Record, record);
		UIUtil.SetText(txt_Point, point);
		UIUtil.SetActive(go_EvenBg, isEven);
	}
}
