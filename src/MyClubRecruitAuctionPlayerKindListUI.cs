/*
 * Shows the favorite card kinds as slots in a scroll rect that share one toggle group. Apply
 * clears the old slots and builds one per card id in order. Slot clicks are passed on through
 * onClickSlot. The first slot is selected by code, so each rebuild starts with the first kind
 * chosen.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Unit;

public class MyClubRecruitAuctionPlayerKindListUI : UIBase
{
    [SerializeField] Unit.UnitStringUI stringUIs = null;
    [SerializeField] UnitScrollRectUI uiScrollRect = null;
    [SerializeField] ToggleGroup toggle_Group = null;

    List<MyClubRecruitAuctionPlayerKindSlotUI> lstItem;

    public System.Action<int> onClickSlot;

    #region implement UIBase
    public override void Init()
    {
        base.Init();
        if (null != uiScrollRect)
        {
            uiScrollRect.Init();
        }
        if (null == lstItem)
        {
            lstItem = new List<MyClubRecruitAuctionPlayerKindSlotUI>();
        }
        SetStaticUIs();
    }
    #endregion

    void SetStaticUIs()
    {
        Unit.UnitStringUI.Set(stringUIs, 0, 930420); //등록한 선수
        Unit.UnitStringUI.Set(stringUIs, 1, 930421); //경매 시장
        Unit.UnitStringUI.Set(stringUIs, 2, 930422); //이적 시장
    }

    public void ClearList()
    {
        if (null != uiScrollRect)
        {
            uiScrollRect.RemoveAll();
        }
    }

    public void Apply(List<int> lst)
    {
        ClearList();
        SetList(lst);
    }

    void SetList(List<int> lst)
    {
        // A null list leaves the scroll rect empty.
        if (null != lst)
        {
            for (int i = 0; i < lst.Count; i++)
            {
                AddItem(i, lst[i]);
            }
        }
    }

    void AddItem(int idx, int cardTID)
    {
        // Here uiScrollRect must be non-null, although ClearList checks it.
        MyClubRecruitAuctionPlayerKindSlotUI ui = uiScrollRect.AddItem<MyClubRecruitAuctionPlayerKindSlotUI>();
        if (null != ui)
        {
            ui.onClickSlot = OnClickSlot;
            ui.Apply(idx, cardTID, toggle_Group);

            // Selecting index 0 by code starts each Apply with the first kind chosen; an empty
            // list selects nothing.
            if (idx == 0)
            {
                ui.OnClickSlot(true);
            }
        }
    }

    void OnClickSlot(int cardTID)
    {
        if (null != onClickSlot)
        {
            onClickSlot(cardTID);
        }
    }
}
