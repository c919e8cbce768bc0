/*
 * Builds a room-search filter from four picker scrolls: player type, innings, entry size and cost.
 * Init creates one scroll per entry of the inspector-set scrollOrder and fills each from the
 * matching option table through GetScrollSetInfo. Each scroll's change callback stores the picked
 * item's value in one of the four TID properties. searchInfo then copies those TIDs into a
 * RoomSearchInfo. Init must run before Reset, because scrollUIs is only assigned in Init.
 */
using Championship;
using Manage;
using Utility = Manage.Utility;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Unit;
using static Unit.UnitFluidScrollItemUI;

public class ChampionshipCustomRoomTypeSelectorUI : UIBase
{
    enum ScrollKind
    {
        PlayerType,
        Inning,
        Entry,
        Cost
    }

    /// <summary>
    /// Decides which scrolls appear and in what order. A kind listed twice gets two scrolls that
    /// write the same TID, so the last one changed wins. A kind left out keeps its TID at 0.
    /// </summary>
    [SerializeField] private ScrollKind[] scrollOrder;
    [SerializeField] private UnitFluidScrollUI fluidScrollUIPrefab;

    private UnitFluidScrollUI[] scrollUIs;
    
    /// <summary>
    /// Builds a fresh SetInfo on every read, so GetScrollSetInfo can attach a callback without
    /// touching any shared object. Player types are sorted by orderNo, unlike the other lists,
    /// which sort by align.
    /// </summary>
    private UnitFluidScrollUI.SetInfo playerTypeSetInfo
    {
        get
        {
            var result = new UnitFluidScrollUI.SetInfo();
            result.lstDetailItem = new List<UnitFluidScrollUI.DetailItem>();

            result.headTitle = Utility.GetStringFormat( 950505 );

            var lstPlayerType = Singleton<ChampionshipPlayerTypeOptionTBL>.Inst.lst.OrderBy(item => item.orderNo).ToList();
            foreach( var playerTypeData in lstPlayerType )
            {
                var detailItem = new UnitFluidScrollUI.DetailItem( Utility.GetString( playerTypeData.nameStringID ), playerTypeData.TID, ItemType.Default );
                result.lstDetailItem.Add( detailItem );
            }
            // The default comes from the Normal championship default row, whatever mode the room
            // is for.
            result.defaultIndex = ChampionshipDefaultOptionTBL.GetDataByChampionshipType(ChampionshipType.Normal).playerOptionTID;
            return result;
        }
    }

    private UnitFluidScrollUI.SetInfo matchInningSetInfo
    {
        get
        {
            var result = new UnitFluidScrollUI.SetInfo();
            result.lstDetailItem = new List<UnitFluidScrollUI.DetailItem>();

            result.headTitle = Utility.GetStringFormat( 950506 );

            var inningList = ChampionshipInningOptionTBL.GetInningList().OrderBy(item => item.align).ToList();
            foreach( var inningOptionData in inningList )
            {
                var detailItem = new UnitFluidScrollUI.DetailItem( Utility.GetStringFormat( inningOptionData.inningStringID ), inningOptionData.TID, ItemType.Default );
                result.lstDetailItem.Add( detailItem );
            }

            result.defaultIndex = ChampionshipDefaultOptionTBL.GetDataByChampionshipType(ChampionshipType.Normal).inningOptionTID;

            return result;
        }
    }

    private UnitFluidScrollUI.SetInfo entrySetInfo
    {
        get
        {
            var result = new UnitFluidScrollUI.SetInfo();

            result.headTitle = Utility.GetStringFormat( 950507 );
            result.defaultIndex = ChampionshipDefaultOptionTBL.GetDataByChampionshipType(ChampionshipType.Normal).entryOptionTID;
            result.lstDetailItem = new List<UnitFluidScrollUI.DetailItem>();
            // Rows are sorted by align before filtering, so the remaining entries keep their table
            // order.
            var entryOptionList = Singleton<ChampionshipEntryOptionTBL>.Inst.lst.OrderBy(item => item.align).ToList();
            foreach( var entryOptionData in entryOptionList )
            {
                if (entryOptionData != null)
                {
                    // Official-only entry sizes are left out of custom rooms, so they can never be
                    // chosen here.
                    if(entryOptionData.isOnlyOfficial == true)
                        continue;

                    result.lstDetailItem.Add(new UnitFluidScrollUI.DetailItem(Utility.GetStringFormat(950533, entryOptionData.entryMax), entryOptionData.TID, ItemType.Default));
                }
            }
            return result;
        }
    }

    private UnitFluidScrollUI.SetInfo costSetInfo
    {
        get
        {
            var result = new UnitFluidScrollUI.SetInfo();
            // Marks the whole scroll as a cost list, while each row still picks its own item type
            // below.
            result.itemType = ItemType.Cost;
            result.headTitle = Utility.GetStringFormat(950508);
            result.defaultIndex = ChampionshipDefaultOptionTBL.GetDataByChampionshipType(ChampionshipType.Normal).costOptionTID;
            result.lstDetailItem = new List<UnitFluidScrollUI.DetailItem>();
            var costOptionList = Singleton<ChampionshipCostOptionTBL>.Inst.lst.OrderBy(item => item.align).ToList();
            foreach (var costOptionData in costOptionList)
            {
                // 코스트가 0일 경우 0으로 표시 그렇지 않을 경우는 코인으로 표시
                if (costOptionData != null)
                {
                    // With guestCost 0 the row is a Default item with no money type. With a
                    // nonzero cost such as 500, it becomes a Cost item whose money type is cast
                    // from guestCostType.
                    if (costOptionData.guestCost == 0)
                    {
                        result.lstDetailItem.Add(new UnitFluidScrollUI.DetailItem(Utility.GetString(950114, costOptionData.guestCost), costOptionData.TID, ItemType.Default));
                    }
                    else
                    {
                        result.lstDetailItem.Add(new UnitFluidScrollUI.DetailItem(Utility.GetStringFormat(900717, costOptionData.guestCost),
                                                                                  costOptionData.TID,
                                                                                  ItemType.Cost,
                                                                                  (MoneyType)costOptionData.guestCostType));
                    }
                }
            }
            return result;
        }
    }

    /// <summary>
    /// Each TID holds 0 until its scroll reports a selection through the matching OnChanged
    /// handler.
    /// </summary>
    public int playerTypeTID { get; private set; }
    public int inningOptionTID { get; private set; }
    public int entryOptionTID { get; private set; }
    public int costOptionTID { get; private set; }

    /// <summary>
    /// Builds a new RoomSearchInfo on every read, so a caller's copy never changes when the user
    /// scrolls later.
    /// </summary>
    public RoomSearchInfo searchInfo
    {
        get
        {
            var result = new RoomSearchInfo();
            result.costTID = costOptionTID;
            result.playerTypeTID = playerTypeTID;
            result.inningTID = inningOptionTID;
            result.entryTID = entryOptionTID;
            return result;
        }
    }

    public override void Init()
    {
        base.Init();

        // scrollUIs matches scrollOrder index for index, so slot i always holds the scroll for
        // scrollOrder[i].
        scrollUIs = new UnitFluidScrollUI[scrollOrder.Length];
        for (int i = 0; i < scrollOrder.Length; i++)
        {
            var scrollKind = scrollOrder[i];
            // Every scroll comes from the same serialized prefab; only the SetInfo passed to Apply
            // makes each one different.
            scrollUIs[i] = MakeUI<UnitFluidScrollUI>(gameObject, new UIResc("Common", string.Empty, "FluidScrollUI", fluidScrollUIPrefab), true, false);
            // If MakeUI returns null, the slot stays null and that kind's TID stays at 0. Reset
            // skips null slots.
            if (null != scrollUIs[i])
            {
                var scrollSetInfo = GetScrollSetInfo(scrollKind);
                scrollUIs[i].Apply(scrollSetInfo);
            }
        }
    }

    /// <summary>
    /// Only forwards to each scroll's own Reset; the stored TIDs are not cleared here.
    /// </summary>
    public void Reset()
    {
        foreach (var scrollUI in scrollUIs)
        {
            if (null != scrollUI)
            {
                scrollUI.Reset();
            }
        }
    }

    /// <summary>
    /// Maps a kind to its option list and wires the handler that records the choice. Because each
    /// property getter returns a new object, the onChanged assignment stays on the instance passed
    /// to Apply.
    /// </summary>
    private UnitFluidScrollUI.SetInfo GetScrollSetInfo(ScrollKind scrollKind)
    {
        UnitFluidScrollUI.SetInfo result = null;
        switch (scrollKind)
        {
            case ScrollKind.PlayerType:
                result = playerTypeSetInfo;
                result.onChanged = OnChangedPlayerType;
                break;
            case ScrollKind.Inning:
                result = matchInningSetInfo;
                result.onChanged = OnChangedInningType;
                break;
            case ScrollKind.Entry:
                result = entrySetInfo;
                result.onChanged = OnChangedEntryType;
                break;
            case ScrollKind.Cost:
                result = costSetInfo;
                result.onChanged = OnChangedCost;
                break;
        }
        // A kind missing from the switch leaves result null; the null is returned unchanged and
        // then passed to Apply.
        if (null != result)
            result.isScrollBlock = false;

        return result;
    }

    /// <summary>
    /// A null item is ignored, so the last recorded TID is kept. The same guard appears in all four
    /// handlers. The item's value is the TID given to its DetailItem when the list was built.
    /// </summary>
    private void OnChangedPlayerType(UnitFluidScrollItemUI scrollItem)
    {
        if (null == scrollItem)
            return;

        playerTypeTID = scrollItem.value;
    }

    private void OnChangedInningType(UnitFluidScrollItemUI scrollItem)
    {
        if (null == scrollItem)
            return;

        inningOptionTID = scrollItem.value;
    }

    private void OnChangedEntryType(UnitFluidScrollItemUI scrollItem)
    {
        if (null == scrollItem)
            return;

        entryOptionTID = scrollItem.value;
    }

    private void OnChangedCost(UnitFluidScrollItemUI scrollItem)
    {
        if (null == scrollItem)
            return;

        costOptionTID = scrollItem.value;
    }
}
