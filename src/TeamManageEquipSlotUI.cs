using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A worn team item slot (uniform or patch): the item with its effect and the time it has left.
/// </summary>
public class TeamManageEquipSlotUI : UIBase
{
	[SerializeField] private Unit.UnitItemUI unitItem = null;
	[SerializeField] private Text txtEffect = null;
	[SerializeField] private Text txtRemain = null;

	public MyClub.EquipType equipType { get; private set; }
	public int itemUID { get; private set; }

	public void Apply(int itemUID, int itemTID, int effectTID, ExpireTimer timer, MyClub.EquipType equipType)
	{
		this.itemUID = itemUID;
		this.equipType = equipType;

		if (null != unitItem)
			unitItem.Apply(itemTID);
		UIUtil.SetActive(txtEffect, 0 < effectTID);
		UIUtil.SetText(txtRemain, (null != timer && false == timer.isExpire) ? Manage.Utility.ToExpireTimerString(timer) : string.Empty);
	}
}
