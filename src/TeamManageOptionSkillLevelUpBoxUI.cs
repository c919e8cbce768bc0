/*
 * Shows a confirmation popup for leveling up a team skill, with the point cost, the remaining
 * points, and the current and next level descriptions side by side. Open activates the popup
 * through MainUI, sets its texts, fills it and stores the callback. The OK button reports MsgID.Ok
 * to that callback before hiding the popup. The close button hides it without calling the
 * callback.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class TeamManageOptionSkillLevelUpBoxUI : UIBase
{
    [SerializeField] PopupFrameUI uiFrame;
    [SerializeField] Text text_Info;
    [SerializeField] Text text_Cancel;
    [SerializeField] Text text_Ok;
    [SerializeField] TeamManageSkillSlotUI.SkillDescUI uiCurrDesc;
    [SerializeField] TeamManageSkillSlotUI.SkillDescUI uiNextDesc;
    
    public Action<MsgID> onSelect;
    

    #region MainUI에서 사용하는 생성, 파괴 코드

    /// <summary> 팝업UI 생성 </summary>
    public static TeamManageOptionSkillLevelUpBoxUI Open(long remainPoint, MyClubTeamSkillData curr, MyClubTeamSkillData next, Action<MsgID> onSelect)
    {
        TeamManageOptionSkillLevelUpBoxUI ui = MainUI.ActiveUI<TeamManageOptionSkillLevelUpBoxUI>(
            UI.TeamManageOptionSkillLevelUpBoxUI,
            new UIResc("MyClub", "TeamManage/TeamManageOption", "TeamManageOptionSkillLevelUpBoxUI"), 920, true, false);

        if (null != ui)
        {
            ui.Init();
            // Apply runs before onSelect is assigned; neither step uses the callback.
            ui.Apply(remainPoint, curr, next);
            ui.onSelect = onSelect;
        }

        return ui;
    }

	/// <summary> 팝업UI 파괴 </summary>
	public static void Close()
    {
        TeamManageOptionSkillLevelUpBoxUI ui = MainUI.GetUI<TeamManageOptionSkillLevelUpBoxUI>(UI.TeamManageOptionSkillLevelUpBoxUI);
        if (null != ui)
        {
            ui.Closed();
        }
    }


	#endregion //MainUI에서 사용하는 생성, 파괴 코드


	#region Init

    /// <summary> 초기화 </summary>
    public override void Init()
    {
        base.Init();

        SetFrame();

        UIUtil.SetText(text_Cancel, 900502);
        UIUtil.SetText(text_Ok, 900501);
    }

    /// <summary>
    /// next must not be null because SetInfo reads its needPoint and statStringID; a null curr
    /// hides the current-level description.
    /// </summary>
    public void Apply(long remainPoint, MyClubTeamSkillData curr, MyClubTeamSkillData next)
    {
        SetInfo(remainPoint, next);
        SetDesc(uiCurrDesc, curr);
        SetDesc(uiNextDesc, next);
    }

    void SetFrame()
    {
        if(null != uiFrame)
        {
            uiFrame.Init();

            uiFrame.SetTitle(930151);   // 스킬 레벨 적용 및 스킬 레벨 업
        }
    }

    void SetInfo(long remainPoint, MyClubTeamSkillData next)
    {
        string strInfo = Manage.Utility.GetStringFormat(930150, next.needPoint.ToString(), Manage.Utility.GetString(next.statStringID), remainPoint.ToString());

		// 스킬 업그레이드를 위해 리더십 포인트를 %d 만큼 사용합니다. (남은 포인트 : %d )
		UIUtil.SetText(text_Info, strInfo);
    }

    void SetDesc(TeamManageSkillSlotUI.SkillDescUI ui, MyClubTeamSkillData data)
    {
        // A missing row hides the description panel instead of leaving the previous skill's text
        // visible.
        if(data == null)
        {
            ui.SetActive(false);
            return;
        }

        if(ui != null)
        {
            ui.SetActive(true);
            ui.Apply(data);
        }
    }

    #endregion //Init

    #region Close  

    /// <summary> 닫기 </summary>
    public void Closed()
    {
        // Only deactivates the popup; onSelect stays assigned until the next Open replaces it.
        SetActive(false);
    }

    #endregion //Close 

    public void OnClickOk()
    {
        if(onSelect != null)
        {
            // The callback runs before the popup hides.
            onSelect(MsgID.Ok);
        }

        Closed();
    }

    public void OnClickClose()
    {
        Closed();
    }
}
