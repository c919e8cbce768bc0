/*
 * Shows one skill slot as a row of skill cards with its unlock level, and hides the whole row when
 * the slot has no table data or no skills. Card clicks come back through this list. It forwards
 * them to onClickOpen or onClickLevelUp only once the account has reached the slot's open level.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class TeamManageSkillSlotListUI : UIBase
{
    [SerializeField] TeamManageSkillSlotUI[] uiSlots;
    [SerializeField] Text text_Level;
    [SerializeField] Text text_ActiveDesc;
    [SerializeField] GameObject go_Block;
    
    public Action<MyClub.TeamSkillInfo> onClickOpen;
    public Action<MyClub.TeamSkillInfo> onClickLevelUp;

    /// <summary>
    /// Kept from the last Apply so the click handlers can check the slot's open state.
    /// </summary>
    private MyClub.TeamSkillSlot slot;

    public void Apply(MyClub.TeamSkillSlot slot)
    {
        if(slot == null)
        {
            SetActive(false);
            return;
        }

        if(!slot.isVaild || slot.lst.Count < 1)
        {
            SetActive(false);
            return;
        }

        this.slot = slot;
        SetActive(true);

        UIUtil.SetText(text_ActiveDesc, Manage.Utility.GetStringFormat(930131, slot.slot.openLevel));
        
        SetLevel(slot);
        SetSlots(slot);  
    }

    void SetSlots(MyClub.TeamSkillSlot slot)
    {
        for(int i = 0; i < uiSlots.Length; i++)
        {
            // Cards beyond the slot's skill count are hidden; skills beyond the number of cards
            // are not shown.
            if(slot.lst.Count <= i)
            {
                uiSlots[i].SetActive(false);
                continue;
            }

            uiSlots[i].onClickActive = OnClickOpen;
            uiSlots[i].onClickLevelUp = OnClickLevelUp;
            uiSlots[i].Apply(slot.lst[i]);
        }
    }

    void SetLevel(MyClub.TeamSkillSlot slot)
    {
        var iUserLv = Singleton<UserInfo>.Inst.account.accountLevel;

        if(slot.isVaild)
        {
            UIUtil.SetText(text_Level, string.Format("Lv.{0}", slot.slot.openLevel));
            // The block overlay covers the cards until the account level reaches the slot's open
            // level.
            UIUtil.SetActive(go_Block, !slot.isAbleOpen);
        }
    }

    void OnClickOpen(MyClub.TeamSkillInfo data)
    {
        // isAbleOpen reads the account level at click time, so a click is checked against the live
        // level, not the level when the overlay was drawn.
        if(slot != null && slot.isAbleOpen)
        {
            if(onClickOpen != null)
            {
                onClickOpen(data);
            }
        }
    }

    void OnClickLevelUp(MyClub.TeamSkillInfo data)
    {
        if(slot != null && slot.isAbleOpen)
        {
            if(onClickLevelUp != null)
            {
                onClickLevelUp(data);
            }
        }
    }
}
