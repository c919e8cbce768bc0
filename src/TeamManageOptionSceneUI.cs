/*
 * Shows the team's option state and forwards taps outward. Apply fills the head coach, uniform and
 * patch texts, hides the recruit notice and redraws the tabs. The click handlers only invoke the
 * matching actions and do nothing while they are unset. Init loads the shared tab bar once and
 * routes tab taps to onClickTab.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using MyClub;

/// <summary>
/// The team option screen: the head coach's name and the uniform and patch in use.
/// </summary>
public class TeamManageOptionSceneUI : UIBase
{
	[SerializeField] private Text		text_HeadCoach;
	[SerializeField] private Text		text_Uniform;
	[SerializeField] private Text		text_Patch;
	[SerializeField] private GameObject	go_RecruitNotice;
	[SerializeField] private GameObject	go_TabRoot;

	public Action onRecruitHeadCoach;
	public Action onUnEquipUniform;
	public Action onUnEquipPatch;
	public Action<MyClubSubScene.Type> onClickTab;

	private MyClubSubTabUI uiTab;

	public override void Init()
	{
		base.Init();

		if (null == uiTab && null != go_TabRoot)
			uiTab = MyClubSubTabUI.Load(go_TabRoot, new UIResc("MyClub", "Contents/TeamManage", "TeamManageSubTabUI"));
		if (null != uiTab)
			uiTab.onClickTab = (type) => { if (null != onClickTab) onClickTab(type); };
	}

	public void Apply(TeamOption teamOption)
	{
		// teamOption and its headCoach and equip must be present; only their isVaild flags are
		// checked.
		TeamHeadCoach headCoach = teamOption.headCoach;
		// An invalid head coach shows an empty name rather than stale text.
		UIUtil.SetText(text_HeadCoach, headCoach.isVaild ? headCoach.data.name : string.Empty);
		// The uniform and patch texts show the effect text of the item's effect TID, not the
		// item's name.
		UIUtil.SetText(text_Uniform, teamOption.equip.uniform.isVaild ? MyClub.Utility.GetTeamEquipEff(teamOption.equip.uniform.itemBase.itemEffTID) : string.Empty);
		UIUtil.SetText(text_Patch, teamOption.equip.patch.isVaild ? MyClub.Utility.GetTeamEquipEff(teamOption.equip.patch.itemBase.itemEffTID) : string.Empty);
		// Every Apply hides the notice. A caller must call SetRecruitNotice(true) after Apply to
		// show it.
		SetRecruitNotice(false);

		if (null != uiTab)
			uiTab.Apply(MyClub.Utility.GetSubSceneTypeList(MyClubSubScene.Type.TeamManageOption), MyClubSubScene.Type.TeamManageOption);
	}

	public void SetRecruitNotice(bool isShow)
	{
		UIUtil.SetActive(go_RecruitNotice, isShow);
	}

	public void OnClickRecruitHeadCoach()
	{
		if (null != onRecruitHeadCoach) onRecruitHeadCoach();
	}

	public void OnClickUnEquipUniform()
	{
		if (null != onUnEquipUniform) onUnEquipUniform();
	}

	public void OnClickUnEquipPatch()
	{
		if (null != onUnEquipPatch) onUnEquipPatch();
	}
}
