using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The skill promotion screen: the cards that have skills and the picked card's skills, each
/// raised a level with the club's skill points.
/// </summary>
public class MyClubPromoteSkillSceneUI : UIBase
{
	[SerializeField] private MyClubPromoteLineupUI			uiLineup;
	[SerializeField] private TeamManagePromoteAttributeUI	uiAttribute;
	[SerializeField] private GameObject						go_TabRoot;

	public Action<MyClubSubScene.Type>	onSelectTab;
	public Action<PlayerBase, int>		onLevelUp;

	private MyClubSubTabUI uiTab;
	private PlayerBase selPlayer;

	private MyClubManager myClubMgr { get { return Singleton<MyClubManager>.Inst; } }

	public override void Init()
	{
		base.Init();

		if (null != uiLineup)
		{
			uiLineup.Init();
			uiLineup.onSelectPlayer = OnSelectPlayer;
		}
		if (null != uiAttribute)
		{
			uiAttribute.Init();
			uiAttribute.onClickSkillLevelUp = OnClickSkillLevelUp;
		}

		if (null == uiTab)
			uiTab = MyClubSubTabUI.Load(go_TabRoot, new UIResc("MyClub", "Contents/MyClubPromote", "MyClubPromoteSubTabUI"));
		if (null != uiTab)
			uiTab.onClickTab = (type) => { if (null != onSelectTab) onSelectTab(type); };

		// Key 0 redraws the cards, key 1 the points, as on the other promote screens.
		RefreshUI.Add(Refresh, 0);
		RefreshUI.Add(Refresh_Point, 1);
	}

	public override void Clear()
	{
		if (null != uiLineup)
			uiLineup.Clear();
		if (null != uiAttribute)
			uiAttribute.Clear();

		RefreshUI.Remove(0);
		RefreshUI.Remove(1);

		base.Clear();
	}

	public void Apply()
	{
		selPlayer = null;
		if (null != uiLineup)
			uiLineup.Apply(myClubMgr.roster, RosterType.Inven, false, MyClubPromoteLineupUI.AddFilter.IsHaveSkill);
		if (null != uiAttribute)
			uiAttribute.Apply(null);
		if (null != uiTab)
			uiTab.Apply(MyClub.Utility.GetSubSceneTypeList(MyClubSubScene.Type.PromoteSkill), MyClubSubScene.Type.PromoteSkill);
	}

	/// <summary>
	/// The picked card stays picked and shows its skills as they are now.
	/// </summary>
	public void Refresh()
	{
		if (null != uiLineup)
			uiLineup.Refresh();
		if (null != uiAttribute)
			uiAttribute.Apply(selPlayer);
	}

	public void Refresh_Point()
	{
		if (null != uiAttribute)
			uiAttribute.Refresh_Point();
	}

	private void OnSelectPlayer(List<PlayerBase> selPlayers)
	{
		selPlayer = (null != selPlayers && 0 < selPlayers.Count) ? selPlayers[0] : null;
		if (null != uiAttribute)
			uiAttribute.Apply(selPlayer);
	}

	private void OnClickSkillLevelUp(int slotIdx)
	{
		if (null != onLevelUp && null != selPlayer)
			onLevelUp(selPlayer, slotIdx);
	}
}
