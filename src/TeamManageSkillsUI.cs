/*
 * Shows the team skill panel: the current skill point balance and one slot list for each entry of
 * the given list. Clicks to open or level up a skill are passed from every slot list to this
 * panel's callbacks. The reset button asks for confirmation before raising onClickReset.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Video;
using UnityEngine.UI;

public class TeamManageSkillsUI : UIBase {

    [SerializeField]
    private TeamManageSkillSlotListUI[] uiSlotList;

    [SerializeField]
    private Text text_Title_Point;

    [SerializeField]
    private Text text_Point;

    [SerializeField]
    private Text text_Reset;

    public Action<MyClub.TeamSkillInfo> onClickOpen;

    public Action<MyClub.TeamSkillInfo> onClickLevelUp;

    public Action onClickReset;

    /// <summary>
    /// Sets the fixed point title and reset label once, when the panel starts up.
    /// </summary>
    public override void Init() {
        base.Init();
        UIUtil.SetText(text_Title_Point, Manage.Utility.GetString(930132));
        UIUtil.SetText(text_Reset, Manage.Utility.GetString(930133));
    }

    public override void Clear() {
        base.Clear();
    }

    public void Apply(List<MyClub.TeamSkillSlot> lst) {
        Refresh_Point();
        SetSkills(lst);
    }

    /// <summary>
    /// A balance of zero or less gets the Normal colour and any positive balance gets Disabled. For
    /// example, 0 gives Normal and 5 gives Disabled.
    /// </summary>
    public void Refresh_Point() {
        long point = Singleton<UserInfo>.Inst.GetMoney(MoneyType.MyClubTeamSP);
        UIUtil.SetText(text_Point, Manage.Utility.GetMoneyText(point));
        if (null != text_Point) {
            ColorSetterUtil.SetColorSetter_Graphics(text_Point, 0L >= point ? ColorSetter.State.Normal : ColorSetter.State.Disabled);
        }
    }

    /// <summary>
    /// If there are three UI lists and two entries, the third list is hidden. The callbacks are
    /// assigned again on every Apply, so each list always forwards to this panel.
    /// </summary>
    private void SetSkills(List<MyClub.TeamSkillSlot> lst) {
        for (int idx = 0; idx < uiSlotList.Length; idx++) {
            if (lst.Count <= idx) {
                uiSlotList[idx].SetActive(false);
                continue;
            }
            uiSlotList[idx].onClickOpen = OnClickOpen;
            uiSlotList[idx].onClickLevelUp = OnClickLevelUp;
            uiSlotList[idx].Apply(lst[idx]);
        }
    }

    private void OnClickOpen(MyClub.TeamSkillInfo data) {
        if (null != onClickOpen) {
            onClickOpen(data);
        }
    }

    private void OnClickLevelUp(MyClub.TeamSkillInfo data) {
        if (null != onClickLevelUp) {
            onClickLevelUp(data);
        }
    }

    /// <summary>
    /// The reset callback runs only when Ok is chosen. Cancel does nothing.
    /// </summary>
    public void OnClickReset() {
        MessageBoxUI.Open(MsgType.OkCancel, (MsgID msgID) => {
            if (msgID == MsgID.Ok) {
                if (null != onClickReset) {
                    onClickReset();
                }
            }
         }, Manage.Utility.GetString(930134), Manage.Utility.GetString(930133));
    }
}
