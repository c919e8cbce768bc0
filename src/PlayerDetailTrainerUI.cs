/*
 * Shows training points, the progress slider and the trainer staff status, and relays clicks from
 * its trainer choice slots and its staff button through its own callbacks. Apply draws everything
 * once. Update then keeps the staff text current while a staff timer runs, and when the timer
 * expires it clears the trainer coach through MyClubManager and redraws. isExpireStaff links the
 * two: it starts true, so Update stays idle until Apply finds valid, unexpired staff.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using MyClub;

using Manage;

public class PlayerDetailTrainerUI : UIBase
{
    [SerializeField]
    private Text text_Title = null;
    [SerializeField]
    private Text text_TP = null;
    [SerializeField]
    private Text text_Staff = null;
    [SerializeField]
    private Slider slider_TP = null;
    [SerializeField]
    private PlayerDetailTrainerSelectUI[] uiSelects = null;
    public Action<MyClubTrainerData> onClickSelect;
    public Action onClickStaff;
    /// <summary>
    /// Read afresh from the MyClubManager singleton on every access, so the value can change
    /// between frames.
    /// </summary>
    private TeamStaffInfo staffInfo
    {
        get { return Singleton<MyClubManager>.Inst.teamStaff.trainer; }
    }

    private bool isExpireStaff = true;
        
    public override void Init()
    {
        base.Init();
        for (int a = 0; a < uiSelects.Length; a++)
        {
            // Each slot forwards to OnClickSelect, which re-raises onClickSelect, so slot clicks
            // reach listeners only after Init has run.
            uiSelects[a].onClickSelect = OnClickSelect;
        }
    }

    private void Update()
    {
        if (!isExpireStaff && staffInfo != null && staffInfo.isVaild && !isExpireStaff)
        {
            SetStaff();

            if (staffInfo.remainTimer.isExpire)
            {
                // Setting the flag before clearing stops later frames from clearing again.
                isExpireStaff = true;
                Singleton<MyClubManager>.Inst.ClearTrainerCoach();
                SetStaff();
            }
        }
    }

    public void Apply(PlayerDetailBoxUI.SetInfo setInfo)
    {
        // If the staff is missing or not valid, isExpireStaff keeps its previous value.
        if (staffInfo != null && staffInfo.isVaild)
        {
            isExpireStaff = staffInfo.remainTimer.isExpire;
        }
        SetDesc(setInfo);
        SetSlider();
        SetStaff();
    }

    private void SetDesc(PlayerDetailBoxUI.SetInfo setInfo)
    {
        UIUtil.SetText(text_Title, 930189);
        UIUtil.SetText(text_TP, Manage.Utility.GetMoneyText(setInfo.trainingPoint));
    }

    private void SetTrainer(List<MyClubTrainerData> lst)
    {
        for (int a = 0; a < uiSelects.Length; a++)
        {
            // Slots past the end of the list are hidden; for example, two entries with three slots
            // hides the third slot.
            if (lst.Count <= a)
            {
                uiSelects[a].SetActive(false);
                continue;
            }

            uiSelects[a].SetActive(true);
            uiSelects[a].Apply(lst[a]);
        }
    }

    private void SetSlider()
    {
        float rate = Singleton<MyClubManager>.Inst.trainingPointRate;
        UIUtil.SetSlider(slider_TP, rate);
    }

    private void SetStaff()
    {
        if(staffInfo != null && staffInfo.isVaild)
        {
            // rate is scaled by 100 for display, so a rate of 0.15 shows as 15.
            string staffDesc = Manage.Utility.GetStringFormat(930622, 
                MyClub.Utility.GetStaffGradeName(staffInfo.grade), 
                staffInfo.rate * 100f, 
                Manage.Utility.ToExpireTimerString(staffInfo.remainTimer));

            UIUtil.SetText(text_Staff, staffDesc);
        }
        else
        {
            UIUtil.SetText(text_Staff, Manage.Utility.GetStringFormat(930112, Manage.Utility.GetString(930116)));
        }
    }

    private void OnClickSelect(MyClubTrainerData data)
    {
        onClickSelect?.Invoke(data);
    }

    public void OnClickStaff()
    {
        onClickStaff?.Invoke();
    }
}
