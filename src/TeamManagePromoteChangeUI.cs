/*
 * Shows a point-change panel with kind slots filled from MyClubPointChangeTBL, the current point,
 * the gain amount, a cost and a Get button. Apply resets the panel with zero gain and the button
 * disabled. The caller later calls Adjust with the computed range and cost. Slot clicks and the
 * Get click are only forwarded through onClickSlot and onClickChnage. The caller then updates slot
 * state with Adjust(tID, list), ClearByType, ClearBySlot or ClearAll. isTP switches the strings
 * and whether the gain shows as a range.
 */
using Manage;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Unit;

public class TeamManagePromoteChangeUI : UIBase
{
	public UnitStringUI stringUIs = null;
	public KindSlotUI[] uiSlots = null;
	public Text text_GetPoint = null;
	public Text text_CurPoint = null;
	public Button button_Get = null;
    public Image image_Money = null;
    public Text text_Money = null;


	public Action onClickChnage = null;
	public Action<int, MyClubPointChangeData> onClickSlot = null;


	public override void Init()
	{
		base.Init();
	}

	public override void Clear()
	{
		base.Clear();
	}

	public void Apply(long point, bool isTP)
	{
		SetGetPoint(0, 0, isTP);
		Refreh_Point(point);
		SetSlots();
		SetStaticUIs(isTP);
		SetButton(isTP);
		// The button stays disabled until a later Adjust reports a positive minimum gain.
		UIUtil.SetButtonEnabled(button_Get, false);
	}

	public void Refreh_Point(long point)
	{
		UIUtil.SetText(text_CurPoint, Manage.Utility.GetMoneyText(point));
	}

	public void Adjust(long getMin, long getMax, long money, int moneyType, bool isTP)
	{
		SetGetPoint(getMin, getMax, isTP);
        UIUtil.SetText(text_Money, Manage.Utility.GetMoneyText(money));
        Manage.Utility.SetMoneyIcon(image_Money, moneyType);
        // Enabled only when getMin > 0, so a zero or negative minimum keeps Get disabled.
        UIUtil.SetButtonEnabled(button_Get, getMin > 0);
	}

	private void SetStaticUIs(bool isTP)
	{
		UnitStringUI.Set(stringUIs, 0, isTP ? 930676 : 930696);
		UnitStringUI.Set(stringUIs, 1, isTP ? 930677 : 930689);
		UnitStringUI.Set(stringUIs, 2, isTP ? 930678 : 930690);
	}

	private void SetSlots()
	{
		List<MyClubPointChangeData> datas = MyClubPointChangeTBL.GetDatas();

		// A missing table hides every slot.
		if(datas == null)
		{
			for(int i = 0; i < uiSlots.Length; ++i)
				uiSlots[i].SetActive(false);
			return;
		}

		for(int i = 0; i < uiSlots.Length; ++i)
		{
			// Slots beyond the table size are hidden; for example, 4 slots and 2 entries leave
			// slots 2 and 3 inactive.
			if(datas.Count <= i)
				uiSlots[i].SetActive(false);
			else
			{
				uiSlots[i].SetActive(true);
				uiSlots[i].Apply(i, datas[i]);
				uiSlots[i].onClickToggle = OnClickKind;
			}
		}
	}

	private void SetButton(bool isTP)
	{
		UIUtil.SetButtonName(button_Get, isTP ? 930679 : 930693);
		UIUtil.SetButtonAction(button_Get, OnClickChange);
	}

	private void SetGetPoint(long getMin, long getMax, bool isTP)
	{
		// TP shows "min ~ max"; otherwise only the minimum is shown and getMax is ignored.
		UIUtil.SetText(text_GetPoint, isTP ?
			$"{Manage.Utility.GetMoneyText(getMin)} ~ {Manage.Utility.GetMoneyText(getMax)}" :
			Manage.Utility.GetMoneyText(getMin));
	}

	private void OnClickKind(int slotIdx, MyClubPointChangeData data)
	{
		if(onClickSlot != null)
			onClickSlot(slotIdx, data);
	}

	private void OnClickChange()
	{
		if(onClickChnage != null)
			onClickChnage();
	}

	public void ClearAll()
	{
		for(int i = 0; i < uiSlots.Length; ++i)
			uiSlots[i].Reset();
	}

	public void ClearByType(MyClubPointChangeData data)
	{
		for(int i = 0; i < uiSlots.Length; ++i)
		{
			// Slots of the same type as data keep their selection; all other slots are reset.
			if(uiSlots[i].IsSameType(data.type))
				continue;
			uiSlots[i].Reset();
		}
	}

	public void Adjust(int tID, List<PlayerBase> lst)
	{
		// Out-of-range indices are ignored instead of throwing.
		if(uiSlots.Length <= tID)
			return;
		uiSlots[tID].Adjust(tID, lst == null ? 0 : lst.Count);
	}

	public void ClearBySlot(int tID)
	{
		if(uiSlots.Length <= tID)
			return;
		uiSlots[tID].Reset();
	}

	[Serializable]
	public class KindSlotUI
	{
		public Text text_Name = null;
		public Text text_Count = null;
		public Image image_Select = null;
		public Toggle toggle = null;
		public Button button = null;

		public Action<int, MyClubPointChangeData> onClickToggle;

		bool isSel = false;
		int slotIdx = 0;
		MyClubPointChangeData data = null;
		public void Apply(int idx, MyClubPointChangeData data)
		{
			isSel = false;
			slotIdx = idx;
			this.data = data;
			SetColor();
			SetInfo();
			UIUtil.SetText(text_Count, "-");
            UIUtil.SetButtonAction(button, OnClickButton);
		}

		public void Adjust(int slotIdx, int count)
		{
			// Each call flips the selection, so a second call with the same slot deselects it. For
			// example, count 3 shows "3" first and "-" after the next call; a selected count of 0
			// still shows "-".
			isSel = !isSel;
			SetColor();
			UIUtil.SetText(text_Count, isSel ? count > 0 ? count.ToString() : "-" : "-");
		}

		public void Reset()
		{
			isSel = false;
			SetColor();
			UIUtil.SetText(text_Count, "-");
		}

		public bool IsSameType(MyClubPointChangeData.Type type) => data.type == type;

		private void SetInfo()
		{
			UIUtil.SetText(text_Name, data.stringID);
			UIUtil.SetText(text_Count, "-");
		}

		private void SetColor()
		{
            UIUtil.SetActive(image_Select, isSel);
            if (null != button) {
                button.SetColorSetter_Graphics(isSel ? ColorSetter.State.BtnPop_1 : ColorSetter.State.BtnPop_2);
            }
		}

		private void OnClickButton()
		{
            if (null != onClickToggle)
            {
                // Reports the entry's tID, not the slot index stored in slotIdx.
                onClickToggle(data.tID, data);
            }
		}

		public void SetActive(bool isActive)
		{
			// Only the toggle object is shown or hidden, not the other slot widgets.
			UIUtil.SetActive(toggle, isActive);
		}
	}

}
