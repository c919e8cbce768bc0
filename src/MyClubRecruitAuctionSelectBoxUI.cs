/*
 * Multi-select popup for the Grade, Team or Position search filter. The static Open maps the Type
 * to a UI id and prefab location, activates the popup through MainUI, runs Init and Apply, and
 * stores the OK callback. Apply copies the current selections from the AuctionSearchInfo into
 * lstSel and builds one slot per option. A slot click adds or removes an id in lstSel, up to a
 * limit for each type, and refreshes every slot. OK hands the matching SearchType and lstSel to
 * the callback, then closes the popup, which clears the selection and the slot list.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Unit;

public class MyClubRecruitAuctionSelectBoxUI : UIBase
{
    /// <summary>
    /// Chooses the prefab, the title, the option list and the selection limit. ConvertType maps it
    /// to the matching search filter type.
    /// </summary>
    public enum Type
    {
        Grade,
        Team,
        Position
    }

    #region Serialize Field

    [SerializeField]
    private UnitScrollRectUI                          uiScrollRect;
    [SerializeField]
    private UnitStringUI                              stringUIs;
    [SerializeField]
    private PopupFrameUI                              uiFrame;
    [SerializeField]
    private Text                                      text_Desc;

    #endregion //Serialize Field

    private Type                                      type;
    /// <summary>
    /// Ids currently selected. They are grade kinds, team TIDs or position values, depending on the
    /// type.
    /// </summary>
    private List<int>                                 lstSel;

    /// <summary>
    /// Slots built by the AddItem overloads. Each selection change is sent to all of them.
    /// </summary>
    private List<MyClubRecruitAuctionSelectSlotUI>    lstItems;

    public System.Action<MyClubRecruitAuctionSetInfo.SearchType, List<int>>          onClickOk;
    /// <summary>
    /// If MainUI returns null, the popup is not set up and null is returned. Otherwise the callback
    /// is stored after Apply.
    /// </summary>
    public static MyClubRecruitAuctionSelectBoxUI Open(Type type, MyClub.AuctionSearchInfo info, System.Action<MyClubRecruitAuctionSetInfo.SearchType, List<int>> onClickOk)
    {
        // These placeholder values are overwritten by GetRescAndType for each of the three types.
        UI          uiType  = UI.Max;
        string      contents    = string.Empty;
        string      path    = string.Empty;
        string      name    = string.Empty;

        GetRescAndType(type, ref uiType, ref contents, ref path, ref name);
        

        MyClubRecruitAuctionSelectBoxUI        selectBox   = MainUI.ActiveUI<MyClubRecruitAuctionSelectBoxUI>(uiType, new UIResc(contents, path, name), 920, true, false);
        if (null != selectBox)
        {
            selectBox.Init();
            selectBox.Apply(type, info);
            selectBox.onClickOk = onClickOk;
        }

        return selectBox;
    }

    /// <summary>
    /// Closes whichever of the three selection boxes exist, so the caller does not need to know
    /// which type is open.
    /// </summary>
    public static void Close()
    {
        UI[]    uiTypes     = { UI.MyClubRecruitAuctionGradeBoxUI, UI.MyClubRecruitAuctionTeamBoxUI, UI.MyClubRecruitAuctionPositionBoxUI };
        for (int i = 0; i < uiTypes.Length; i++)
        {
            MyClubRecruitAuctionSelectBoxUI    selectBox   = MainUI.GetUI<MyClubRecruitAuctionSelectBoxUI>(uiTypes[i]);
            if (null != selectBox)
            {
                selectBox.Closed();
            }
        }
    }

    /// <summary>
    /// All three types share the contents name and the path. Only the UI id and the prefab name
    /// differ.
    /// </summary>
    private static void GetRescAndType(Type type, ref UI uiType, ref string contents, ref string path, ref string name)
    {
        contents = "MyClub";

        switch (type)
        {
            case Type.Grade:
                    uiType  = UI.MyClubRecruitAuctionGradeBoxUI;
                    path    = "MyClubRecruit/Auction";
                    name    = "MyClubRecruitAuctionGradeBoxUI";
                break;
            case Type.Team:
                    uiType  = UI.MyClubRecruitAuctionTeamBoxUI;
                    path    = "MyClubRecruit/Auction";
                    name    = "MyClubRecruitAuctionTeamBoxUI";
                break;
            case Type.Position:
                    uiType  = UI.MyClubRecruitAuctionPositionBoxUI;
                    path    = "MyClubRecruit/Auction";
                    name    = "MyClubRecruitAuctionPositionBoxUI";
                break;
        }
    }

    /// <summary>
    /// Read from the type each time it is used.
    /// </summary>
    private int     maxSelCount       { get { return this.GetMaxCount(); } }
    /// <summary>
    /// The limit counts as reached when the count equals it. For example, with the Team limit of 5
    /// and five teams selected, a click on a sixth team is ignored, but removing a selection is
    /// always allowed.
    /// </summary>
    private bool    isMaxSel          { get { return this.maxSelCount == this.lstSel.Count; } }

    #region override func

    /// <summary>
    /// The two lists are created once and reused on later opens. lstItems is emptied here so that
    /// Apply starts from no slots.
    /// </summary>
    public override void Init()
    {
        base.Init();

        if (null == this.lstSel)
        {
            this.lstSel = new List<int>();
        }

        if (null == this.lstItems)
        {
            this.lstItems = new List<MyClubRecruitAuctionSelectSlotUI>();
        }

        if (null != this.uiScrollRect)
        {
            this.uiScrollRect.Init();
        }

        if (null != this.uiFrame)
        {
            this.uiFrame.Init();
        }
        
        this.SetStaticUIs();

        this.lstItems.Clear();
    }

    /// <summary>
    /// Closes through the same path as the close button and returns false.
    /// </summary>
    public override bool Shuts()
    {
        this.Closed();

        return false;
    }

    #endregion //override func

    #region Set UI

    private void SetFrame()
    {
        if (null == this.uiFrame)
        {
            return;
        }

        switch (this.type)
        {
            case Type.Grade:
                this.uiFrame.SetTitle(930357);
                break;
            case Type.Team:
                this.uiFrame.SetTitle(930355);
                break;
            case Type.Position:
                this.uiFrame.SetTitle(930359);
                break;
        }
    }

    private void SetStaticUIs()
    {
        UnitStringUI.Set(this.stringUIs, 0, 930369);
        UnitStringUI.Set(this.stringUIs, 1, 930370);
    }

    /// <summary>
    /// Clears the selection, the slot references and the scroll items, so the next Apply starts
    /// empty.
    /// </summary>
    private void Reset()
    {
        this.lstSel  .Clear();
        this.lstItems.Clear();

        if (null != this.uiScrollRect)
        {
            this.uiScrollRect.RemoveAll();
        }
    }

    /// <summary>
    /// type is stored first because SetFrame, GetMaxCount and ConvertType read it. Reset runs
    /// before SetSelList so earlier selections do not pile up.
    /// </summary>
    public void Apply(Type type, MyClub.AuctionSearchInfo info)
    {
        this.type = type;

        this.Reset();
        this.SetFrame();

        switch (this.type)
        {
            case Type.Grade:
                this.SetSelList(info.lstGrade);
                this.SetList_Grade();
                break;
            case Type.Team:
                this.SetSelList(info.lstTeam);
                this.SetList_Team(info);
                break;
            case Type.Position:
                this.SetSelList(info.lstPosition);
                this.SetList_Position();
                break;
        }
    }

    /// <summary>
    /// Builds one slot per active kind from the search table, in table order, each looked up in
    /// PlayerDefineKindTBL.
    /// </summary>
    private void SetList_Grade()
    {
        List<MyClubAuctionKindSearchData>   lstKind = MyClubAuctionKindSearchTBL.GetDatasByOnActive();
        if (null == lstKind)
        {
            return;
        }

        List<PlayerDefineKindData>          lstDatas  = new List<PlayerDefineKindData>();
        for (int i = 0; i < lstKind.Count; i++)
        {
            lstDatas.Add(PlayerDefineKindTBL.GetData(lstKind[i].kind));
        }

        if (null != lstDatas)
        {
            for (int i = 0; i < lstDatas.Count; i++)
            {
                this.AddItem(lstDatas[i]);
            }
        }

        UIUtil.SetText(this.text_Desc, 930498);
    }

    private void AddItem(PlayerDefineKindData data)
    {
        MyClubRecruitAuctionSelectSlotUI     item = this.uiScrollRect.AddItem<MyClubRecruitAuctionSelectSlotUI>();
        if (null != item)
        {
            item.onClickSlot = OnClickSlot;
            item.Apply(data, this.lstSel);
            this.lstItems.Add(item);
        }
    }

    /// <summary>
    /// The team options come from info.lstAbleTeams, not from a table.
    /// </summary>
    private void SetList_Team(MyClub.AuctionSearchInfo info)
    {
        for (int i = 0; i < info.lstAbleTeams.Count; i++)
        {
            this.AddItem(info.lstAbleTeams[i]);
        }

        UIUtil.SetText(this.text_Desc, 930488);
    }

    private void AddItem(int teamTID)
    {        
        MyClubRecruitAuctionSelectSlotUI     slotItem = this.uiScrollRect.AddItem<MyClubRecruitAuctionSelectSlotUI>();
        if (null != slotItem)
        {
            slotItem.onClickSlot = OnClickSlot;
            slotItem.Apply(teamTID, this.lstSel);
            this.lstItems.Add(slotItem);
        }
    }

    /// <summary>
    /// Adds positions 0 to 12 except 1, which makes 12 slots. That is the same as the Position
    /// limit in GetMaxCount.
    /// </summary>
    private void SetList_Position()
    {
        for (int i = 0; i < 13; i++)
        {
            if (1 == i)
                continue;

            this.AddItem((PlayerPosition)i);
        }
    }

    private void AddItem(PlayerPosition position)
    {
        MyClubRecruitAuctionSelectSlotUI     item = this.uiScrollRect.AddItem<MyClubRecruitAuctionSelectSlotUI>();
        if (null != item)
        {
            item.onClickSlot = OnClickSlot;
            item.Apply(position, this.lstSel);
            this.lstItems.Add(item);
        }
    }

    /// <summary>
    /// Every slot gets the id that was toggled, its new state and the whole selection, so each slot
    /// can redraw itself.
    /// </summary>
    private void Adjust(int tID, bool isContain)
    {
        for (int i = 0; i < this.lstItems.Count; i++)
        {
            this.lstItems[i].Adjust(tID, isContain, this.lstSel);
        }
    }

    #endregion //Set UI

    #region event

    public void Closed()
    {
        this.Reset();
        this.SetActive(false);
    }

    public void OnClickClose()
    {
        this.Closed();
    }

    public void OnClickOk()
    {
        if (null != this.onClickOk)
        {
            this.onClickOk(this.ConvertType(), this.lstSel);
        }

        this.Closed();
    }

    /// <summary>
    /// Toggles the id. A selected id is removed; a new id is added unless the limit has been
    /// reached.
    /// </summary>
    private void OnClickSlot(int tID)
    {
        if (this.lstSel.Contains(tID))
        {
            this.lstSel.Remove(tID);
            this.Adjust(tID, false);
        }
        else
        {
            if (this.isMaxSel)
                return;

            this.lstSel.Add(tID);
            this.Adjust(tID, true);
        }
    }
    #endregion //event

    #region Get MaxCount

    /// <summary>
    /// Returns None only for a type that has no case here.
    /// </summary>
    private MyClubRecruitAuctionSetInfo.SearchType ConvertType()
    {
        switch(this.type)
        {
            case Type.Grade:
                return MyClubRecruitAuctionSetInfo.SearchType.Grade;
            case Type.Team:
                return MyClubRecruitAuctionSetInfo.SearchType.Team;
            case Type.Position:
                return MyClubRecruitAuctionSetInfo.SearchType.Position;
        }

        return MyClubRecruitAuctionSetInfo.SearchType.None;
    }

    /// <summary>
    /// The limits are 6 grades, 5 teams and 12 positions. A type with no case gets 0.
    /// </summary>
    private int GetMaxCount()
    {
        switch (this.type)
        {
            case Type.Grade:
                return 6;
            case Type.Team:
                return 5;
            case Type.Position:
                return 12;
        }

        return 0;
    }

    /// <summary>
    /// Copies the ids into this popup's own list, so toggling selections does not change the search
    /// info's lists. A null list adds nothing.
    /// </summary>
    private void SetSelList(List<int> lst)
    {
        if (null == lst)
        {
            return;
        }

        for (int i = 0; i < lst.Count; i++)
        {
            this.lstSel.Add(lst[i]);
        }
    }
    #endregion
}
