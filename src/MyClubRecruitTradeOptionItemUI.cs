using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One paid option of the trade: its name and price, picked by a tap.
/// </summary>
public class MyClubRecruitTradeOptionItemUI : UIBase
{
	[SerializeField] private Text		text_Name;
	[SerializeField] private Text		text_Price;
	[SerializeField] private Image		image_MoneyIcon;
	[SerializeField] private GameObject	go_Select;
	[SerializeField] private Button		button_Select;

	public Action<int> onOptionSelect;

	public int optionTID { get; private set; }

	public void Apply(int optionTID)
	{
		this.optionTID = optionTID;

		var data = MyClubCombinationOptionTBL.GetData(optionTID);
		// A TID the table lacks hides the item.
		UIUtil.SetActive(this, null != data);
		if (null == data)
			return;

		UIUtil.SetText(text_Name, data.nameStringTID);
		UIUtil.SetText(text_Price, Manage.Utility.GetMoneyText(data.moneyValue));
		Manage.Utility.SetMoneyIcon(image_MoneyIcon, (int)data.moneyType);
	}

	public void SetSelect(bool isSelect)
	{
		UIUtil.SetActive(go_Select, isSelect);
	}

	public void SetEnable(bool isEnable)
	{
		UIUtil.SetButtonEnabled(button_Select, isEnable);
	}

	/// <summary>
	/// A tap on the picked option drops it (option 0).
	/// </summary>
	public void OnClickSelect()
	{
		if (null == onOptionSelect)
			return;

		onOptionSelect(go_Select != null && go_Select.activeSelf ? 0 : optionTID);
	}
}
