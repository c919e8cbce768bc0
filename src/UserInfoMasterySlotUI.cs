using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One step of the mastery board: the masteries of a UserMasteryStep row, locked until the skills
/// the step requires have been learned.
/// </summary>
public class UserInfoMasterySlotUI : UIBase
{
	public class SetInfo
	{
		public UserMasteryStepData data;
		public Action<bool, Mastery.MasteryBase, RectTransform> onActiveDescription;
	}

	[SerializeField] Text text_Step = null;
	[SerializeField] GameObject go_Lock = null;
	[SerializeField] UserInfoMasteryUnitUI[] unitUIs = null;

	SetInfo setInfo = null;

	public bool isLock { get; private set; }

	User.MasteryManager masteryMgr { get { return Singleton<UserInfo>.Inst.masteryMgr; } }

	public void Apply(SetInfo setInfo)
	{
		this.setInfo = setInfo;
		UIUtil.SetText(text_Step, setInfo.data.slotNum.ToString());

		if (null != unitUIs)
		{
			for (int i = 0; i < unitUIs.Length; i++)
			{
				if (null == unitUIs[i])
					continue;

				Mastery.MasteryBase mastery = (i < setInfo.data.lstMasteryListTID.Count) ? masteryMgr.GetMastery(setInfo.data.lstMasteryListTID[i]) : null;
				UIUtil.SetActive(unitUIs[i], null != mastery);
				if (null != mastery)
					unitUIs[i].Apply(mastery, setInfo.onActiveDescription);
			}
		}

		Refresh();
	}

	/// <summary>
	/// The step opens once every skill it requires has been learned.
	/// </summary>
	public void Refresh()
	{
		if (null == setInfo)
			return;

		isLock = false;
		foreach (int requiredTID in setInfo.data.lstRequiredMasterySkillTID)
		{
			Mastery.MasteryBase required = masteryMgr.GetMastery(requiredTID);
			if (null != required && (null == required.skillData || 0 == required.skillData.level))
				isLock = true;
		}
		UIUtil.SetActive(go_Lock, isLock);

		if (null != unitUIs)
		{
			foreach (UserInfoMasteryUnitUI unitUI in unitUIs)
			{
				if (null != unitUI && unitUI.isActive)
					unitUI.Refresh(isLock);
			}
		}
	}

	/// <summary>
	/// The unit showing the mastery of this list TID, or null.
	/// </summary>
	public UserInfoMasteryUnitUI GetUnitUI(int masteryTID)
	{
		if (null == unitUIs)
			return null;

		return Array.Find(unitUIs, a => null != a && null != a.mastery && a.mastery.listData.TID == masteryTID);
	}
}
