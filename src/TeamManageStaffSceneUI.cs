using System;
using System.Collections.Generic;
using UnityEngine;
using MyClub;

/// <summary>
/// The staff screen: one slot per staff type, showing the hired member and its time left or the
/// member for hire and its price.
/// </summary>
public class TeamManageStaffSceneUI : UIBase
{
	private static readonly MyClubStaffConstData.Type[] slotTypes = { MyClubStaffConstData.Type.Farm, MyClubStaffConstData.Type.Scouter, MyClubStaffConstData.Type.Trainer };

	[SerializeField] private TeamManageStaffSlotUI[]	uiSlots;
	[SerializeField] private GameObject				go_TabRoot;

	public Action<MyClubStaffConstData> onClickRecruit;
	public Action<MyClubStaffConstData> onExpire;
	public Action<MyClubSubScene.Type> onClickTab;

	private MyClubSubTabUI uiTab;

	public override void Init()
	{
		base.Init();

		for (int i = 0; i < uiSlots.Length; ++i)
		{
			uiSlots[i].onClickRecruit = (data) => { if (null != onClickRecruit) onClickRecruit(data); };
			uiSlots[i].onExpire = (data) => { if (null != onExpire) onExpire(data); };
		}

		if (null == uiTab && null != go_TabRoot)
			uiTab = MyClubSubTabUI.Load(go_TabRoot, new UIResc("MyClub", "Contents/TeamManage", "TeamManageSubTabUI"));
		if (null != uiTab)
			uiTab.onClickTab = (type) => { if (null != onClickTab) onClickTab(type); };
	}

	public void Apply(TeamStaff teamStaff)
	{
		for (int i = 0; i < uiSlots.Length && i < slotTypes.Length; ++i)
		{
			TeamStaffInfo info = teamStaff.Get(slotTypes[i]);
			if (null != info && info.isVaild)
			{
				uiSlots[i].Refresh(info);
				continue;
			}

			// An empty slot offers the first member of its type for hire.
			List<MyClubStaffConstData> datas = MyClubStaffConstTBL.GetDatas(slotTypes[i]);
			if (0 < datas.Count)
				uiSlots[i].Apply(datas[0]);
		}

		if (null != uiTab)
			uiTab.Apply(MyClub.Utility.GetSubSceneTypeList(MyClubSubScene.Type.TeamManageStaff), MyClubSubScene.Type.TeamManageStaff);
	}
}
