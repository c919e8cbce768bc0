using System;
using UnityEngine;
using UnityEngine.UI;
using MyClub;

/// <summary>
/// The FA scout slots: each slot's player or time left, its price, and whether it was bought.
/// </summary>
public class MyClubRecruitFAPlayerSceneUI : UIBase
{
	[SerializeField] private Text[]		text_Slots;
	[SerializeField] private Text[]		text_Costs;
	[SerializeField] private Button[]	button_Recruits;
	[SerializeField] private Text		text_ExpireTime;

	public Action<int> onRecruit;
	public Action<int> onExtend;

	private ScoutData scoutData;

	private void Update()
	{
		if (null != scoutData)
			UIUtil.SetText(text_ExpireTime, Manage.Utility.ToExpireTimerString(scoutData.expireTimer));
	}

	public void Apply(ScoutData scoutData)
	{
		this.scoutData = scoutData;

		for (int i = 0; i < text_Slots.Length; ++i)
		{
			ScoutSlot slot = (i < scoutData.slots.Count) ? scoutData.slots[i] : null;
			if (null == slot)
				UIUtil.SetText(text_Slots[i], string.Empty);
			else if (null != slot.slotPlayer)
				UIUtil.SetText(text_Slots[i], slot.slotPlayer.name);
			else
				UIUtil.SetText(text_Slots[i], Manage.Utility.ToExpireTimerString(slot.expireTimer));

			if (i < text_Costs.Length)
				UIUtil.SetText(text_Costs[i], null == slot ? string.Empty : Manage.Utility.GetMoneyText(slot.cost));
			if (i < button_Recruits.Length)
				UIUtil.SetButtonEnabled(button_Recruits[i], null != slot && slot.isAbleRecruit);
		}
	}

	/// <summary>
	/// Wired to each slot's recruit button with the slot's index.
	/// </summary>
	public void OnClickRecruit(int index)
	{
		if (null != scoutData && index < scoutData.slots.Count && null != onRecruit)
			onRecruit(scoutData.slots[index].slotNo);
	}

	/// <summary>
	/// Opens the next slot.
	/// </summary>
	public void OnClickExtend()
	{
		if (null != scoutData && null != onExtend)
			onExtend(scoutData.slots.Count + 1);
	}
}
