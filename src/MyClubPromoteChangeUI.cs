using System;
using System.Collections.Generic;

/// <summary>
/// The point exchange panel of the TP and SP screens: shows what the selected cards give and
/// reports the exchange and the card-kind slots picked.
/// </summary>
public class MyClubPromoteChangeUI : TeamManagePromoteChangeUI
{
	public Action<long, long> onPointChange;
	public Action<int, MyClubPointChangeData, bool> onSelectSlot;

	private bool isTP;
	private long getMin;
	private long getMax;
	private HashSet<int> selSlots = new HashSet<int>();

	public override void Init()
	{
		base.Init();

		onClickChnage = OnClickChange;
		onClickSlot = OnClickSlot;
	}

	public new void Apply(long point, bool isTP)
	{
		this.isTP = isTP;
		selSlots.Clear();
		getMin = 0;
		getMax = 0;

		base.Apply(point, isTP);
	}

	/// <summary>
	/// Shows the points the selected cards give: a TP range with its cost, or the SP total.
	/// </summary>
	public void Refresh(List<PlayerBase> selList)
	{
		long money = 0;
		if (isTP)
		{
			MyClub.Utility.CalcAddTrainingPoint(selList, out getMin, out getMax, out money);
		}
		else
		{
			MyClub.Utility.CalcAddSkillPoint(selList, out getMin);
			getMax = getMin;
		}

		Adjust(getMin, getMax, money, (int)MoneyType.Gold, isTP);
	}

	private void OnClickChange()
	{
		if (null != onPointChange)
			onPointChange(getMin, getMax);
	}

	private void OnClickSlot(int slotIdx, MyClubPointChangeData data)
	{
		// Each tap flips the slot.
		bool bSelect = selSlots.Add(slotIdx);
		if (false == bSelect)
			selSlots.Remove(slotIdx);

		Adjust(slotIdx, null);

		if (null != onSelectSlot)
			onSelectSlot(slotIdx, data, bSelect);
	}
}
