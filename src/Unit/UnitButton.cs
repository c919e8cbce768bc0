/*
 * Binds a button's click to a stored callback: Apply records the Action and points the button at
 * OnClick, which calls it. The price overload runs the plain form first, then shows the price
 * group with its money icon and formatted amount.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Unit
{
	/// <summary>
	/// A button with its label and, for a buy button, the price and its currency.
	/// </summary>
	public class UnitButton : UIBase
	{
		[SerializeField] private Button button = null;
		[SerializeField] private Text txtName = null;
		[SerializeField] private GameObject goPrice = null;
		[SerializeField] private Image imgMoney = null;
		[SerializeField] private Text txtPrice = null;

		private Action onClick = null;

		public void Apply(string name, Action onClick)
		{
			this.onClick = onClick;
			UIUtil.SetText(txtName, name);
			UIUtil.SetActive(goPrice, false);
			// The button always calls through OnClick, so a null callback makes clicks do nothing
			// rather than throw.
			UIUtil.SetButtonAction(button, OnClick);
		}

		public void Apply(string name, MoneyType moneyType, long price, Action onClick)
		{
			Apply(name, onClick);
			UIUtil.SetActive(goPrice, true);
			Manage.Utility.SetMoneyIcon(imgMoney, moneyType);
			UIUtil.SetText(txtPrice, Manage.Utility.GetMoneyText(price));
		}

		public void SetEnable(bool enable)
		{
			UIUtil.SetButtonEnabled(button, enable);
		}

		public void OnClick()
		{
			if (null != onClick)
				onClick();
		}
	}
}
