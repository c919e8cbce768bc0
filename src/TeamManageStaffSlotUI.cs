/*
 * Draws one coaching-staff slot in two modes. Apply shows an unregistered staff entry with its
 * price and an enabled recruit button. Refresh shows a registered entry with a live remaining-time
 * label and a disabled button. Both store the entry before running the same image, name, effect
 * and color setters, which all read that stored entry. While a registered entry is active, Update
 * redraws the timer every frame and raises onExpire once it expires. OnClickRecruit opens a
 * confirmation dialog and raises onClickRecruit only when the player picks OK.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class TeamManageStaffSlotUI : UIBase
{
    [SerializeField]
    private ColorSetter colorSetter_Grade;
    [SerializeField]
    private Image image_Bg;
    [SerializeField]
    private Image image_Icon;
    [SerializeField]
    private Text text_Name;
    [SerializeField]
    private Text text_Eff;
    [SerializeField]
    private Text text_RemainTime;
    [SerializeField]
    private Text text_Money;
    [SerializeField]
    private Image image_MoneyIcon;
    [SerializeField]
    private Button button_Recruit;

    /// <summary>
    /// With no entry stored, type reads as HeadCoach and grade as None.
    /// </summary>
    public MyClubStaffConstData.Type type { get { return data == null ? MyClubStaffConstData.Type.HeadCoach : data.type; } }
    public MyClubStaffConstData.Grade grade { get { return data == null ? MyClubStaffConstData.Grade.None : data.grade; } }
    public MyClubStaffConstData data { get; private set; }
    public MyClub.TeamStaffInfo info { get; private set; }

    public Action<MyClubStaffConstData> onExpire;
    public Action<MyClubStaffConstData> onClickRecruit;

    /// <summary>
    /// Refresh sets this and Update clears it at expiry, so onExpire fires once per Refresh. After
    /// Apply the null info alone keeps Update idle.
    /// </summary>
    private bool isAbleCoach;

    #region Monobehaviour
    private void Update()
    {
        // Apply leaves info null, so unregistered slots skip the timer entirely.
        if (info != null && isAbleCoach)
        {
            SetRemainTime();
            if (info.remainTimer.isExpire)
            {
                isAbleCoach = false;

                if (onExpire != null)
                    onExpire(data);
            }
        }
    }
    #endregion

    #region TeamManageStaffSlotUI
    /// <summary>
    /// 구단에 일단 등록되지 않은 코칭스태프를 그린다.
    /// </summary>
    public void Apply(MyClubStaffConstData data)
    {
        // A null entry is ignored, and the slot keeps what it showed before.
        if (data == null) return;

        this.data = data;
        // Clearing info keeps Update from reading a timer left over from an earlier Refresh.
        this.info = null;

        SetResc();
        SetNameGrade();
        SetEff();
        SetGradeColor();

        // Passing false shows the price text and icon and hides the remaining-time label.
        SetActiveTime(false);

        SetMoney();

        UIUtil.SetButtonEnabled(button_Recruit, true);
    }
    /// <summary>
    /// 구단에 일단 등록된 코칭스태프를 그린다
    /// </summary>
    public void Refresh(MyClub.TeamStaffInfo info)
    {
        if (info == null) return;

        this.isAbleCoach = true;
        this.info = info;
        this.data = info.coachInfo;

        SetResc();
        SetNameGrade();
        SetEff();
        SetGradeColor();
        SetActiveTime(true);
        // Filled here so the label is correct before the first Update runs.
        SetRemainTime();

        UIUtil.SetButtonEnabled(button_Recruit, false);
    }
    #endregion

    #region Private
    private void SetResc()
    {
        UIUtil.SetImage(image_Bg, MyClub.Utility.GetMyClubAtlas(), data.rescBg);
        UIUtil.SetImage(image_Icon, MyClub.Utility.GetMyClubAtlas(), data.rescIcon);
    }
    private void SetNameGrade()
    {
        // Puts the grade first and the name after it; either part falls back to "-" when no case
        // matches.
        UIUtil.SetText(text_Name, string.Format("{0} {1}", GetGrade(), GetName()));
    }
    private string GetName()
    {
        switch (data.type)
        {
            case MyClubStaffConstData.Type.Farm: return Manage.Utility.GetString(930114);
            case MyClubStaffConstData.Type.Scouter: return Manage.Utility.GetString(930115);
            case MyClubStaffConstData.Type.Trainer: return Manage.Utility.GetString(930116);
        }

        // Types without a case, such as HeadCoach, get "-".
        return "-";
    }
    private string GetGrade()
    {
        switch (data.grade)
        {
            case MyClubStaffConstData.Grade.Low: return Manage.Utility.GetString(930109);
            case MyClubStaffConstData.Grade.Middle: return Manage.Utility.GetString(930110);
            case MyClubStaffConstData.Grade.High: return Manage.Utility.GetString(930111);
        }

        return "-";
    }
    private void SetEff()
    {
        // Types without a case leave the effect text empty.
        string eff = string.Empty;

        switch (data.type)
        {
            case MyClubStaffConstData.Type.Farm: eff = Manage.Utility.GetStringFormat(930119, data.nRate); break;
            case MyClubStaffConstData.Type.Scouter: eff = Manage.Utility.GetStringFormat(930120, data.nRate); break;
            case MyClubStaffConstData.Type.Trainer: eff = Manage.Utility.GetStringFormat(930121, data.nRate); break;
        }

        UIUtil.SetText(text_Eff, eff);
    }
    private void SetGradeColor()
    {
        switch (data.grade)
        {
            // Grade None matches no case, so the color setter keeps its previous state.
            case MyClubStaffConstData.Grade.Low: colorSetter_Grade.SetColor(ColorSetter.State.Custom0); break;
            case MyClubStaffConstData.Grade.Middle: colorSetter_Grade.SetColor(ColorSetter.State.Custom1); break;
            case MyClubStaffConstData.Grade.High: colorSetter_Grade.SetColor(ColorSetter.State.Custom2); break;
        }
    }
    private void SetRemainTime()
    {
        UIUtil.SetText(text_RemainTime, Manage.Utility.GetStringFormat(930113, Manage.Utility.ToExpireTimerString(info.remainTimer)));
    }
    private void SetMoney()
    {
        // SetActiveTime(false) has already shown the icon in Apply; here it is shown again before
        // the price text is set.
        UIUtil.SetActive(image_MoneyIcon, true);
        SetMoneyIcon();

        UIUtil.SetText(text_Money, Manage.Utility.GetStringFormat(930112, Manage.Utility.GetMoneyText(data.moneyValue)));
    }
    private void SetMoneyIcon()
    {
        switch (data.moneyType)
        {
            case UnitEnum.RESOURCE.DIA:
                break;
            case UnitEnum.RESOURCE.MILEAGE:
                break;
        }
    }
    private void SetActiveTime(bool isTimer)
    {
        UIUtil.SetActive(text_Money, !isTimer);
        UIUtil.SetActive(image_MoneyIcon, !isTimer);
        UIUtil.SetActive(text_RemainTime, isTimer);
    }
    #endregion

    #region Event
    // Event Listener
    public void OnClickRecruit()
    {
        AppSound.PlayUISound(UIEffectSound.Ok, isRefreshLastVolume : true);

        // Only the cost that matches the money type carries the price, and the other two get -1.
        // For example, a DIA price of 500 gives goldbar -1, dia 500 and mileage -1.
        long costGoldbar = data.moneyType == UnitEnum.RESOURCE.GOLDBAR ? data.moneyValue : -1;
        long costDia     = data.moneyType == UnitEnum.RESOURCE.DIA     ? data.moneyValue : -1;
        long costMilege  = data.moneyType == UnitEnum.RESOURCE.MILEAGE ? data.moneyValue : -1;

        // The callback reads data when the dialog is answered, so an Apply or Refresh in between
        // changes which entry is passed.
        MessageBoxUI.Open
        (
          MsgType.OkCancel,
          (id) => { if (id == MsgID.Ok) { if (onClickRecruit != null) onClickRecruit(data); } },
          GetMessage(),
          costGoldbar,
          costDia,
          costMilege,
          GetTitle()
        );
    }
    #region Event/Parameter
    /// <summary>
    /// Returns true when the MyClubManager singleton's buff flag for this entry's type is on. Null
    /// data and other types give false.
    /// </summary>
    private bool IsSame()
    {
        if (data != null)
        {
            switch (data.type)
            {
                case MyClubStaffConstData.Type.Farm: if (Singleton<MyClubManager>.Inst.isFarmBuff) return true; break;
                case MyClubStaffConstData.Type.Scouter: if (Singleton<MyClubManager>.Inst.isTrainingBuff) return true; break;
                case MyClubStaffConstData.Type.Trainer: if (Singleton<MyClubManager>.Inst.isTrainerBuff) return true; break;
            }
        }

        return false;
    }
    private string GetMessage()
    {
        // Uses string 930117 when no matching buff is active and 930118 when one is; both are
        // formatted with the grade and the name.
        return !IsSame() ? Manage.Utility.GetStringFormat(930117, GetGrade(), GetName()) : Manage.Utility.GetStringFormat(930118, GetGrade(), GetName());
    }
    private string GetTitle()
    {
        // The title uses 930112 or 930122 under the same buff check, formatted with the name only.
        return Manage.Utility.GetStringFormat(!IsSame() ? 930112 : 930122, GetName());
    }
    #endregion
    #endregion
}
