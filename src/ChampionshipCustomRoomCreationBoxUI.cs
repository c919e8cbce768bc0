/*
 * Runs a popup where the player sets up a custom championship room: a title, an optional numeric
 * PIN, and option scrolls for player type, innings, entry size and cost, each filled from its
 * option table. Open and Caching get the UI from MainUI and call Apply, which clears the inputs,
 * creates or reuses one fluid scroll per scrollOrder slot and fills each one. The scrolls' change
 * callbacks write the chosen TIDs into setInfo.roomSetInfo, which is the shared state every later
 * step reads. OnClickCreate validates the input and the balance and then opens the lineup box.
 * That box's close callback, OnCompleteLineup, shows a confirmation whose OK passes the room
 * settings and team to onCreate.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Unit;

public class ChampionshipCustomRoomCreationBoxUI : UIBase
{
    /// <summary>
    /// Caller-supplied callbacks plus the room settings; roomSetInfo supplies each scroll's
    /// preselected entry and also receives every new selection.
    /// </summary>
    public class SetInfo
	{
        public System.Action onClose; 
        public Action<Championship.RoomSetInfo, Championship.Team> onCreate;
        public Championship.RoomSetInfo roomSetInfo = new Championship.RoomSetInfo();
    }

    [SerializeField]
    private InputField inputField_Title;
    [SerializeField]
    private InputField inputField_Password;
    [SerializeField]
    private GameObject group_CostOfButton;
    [SerializeField]
    private GameObject scrollParent;
    [SerializeField]
    private Image image_CostIcon;
    [SerializeField]
    private Text text_Cost;
    [SerializeField]
    private Button button_Create;

    [SerializeField]
    private ScrollKind[] scrollOrder;

    [SerializeField]
    private PopupFrameUI popupFrameUI;
    [SerializeField]
    private UnitStringUI unitStringUI;
	[SerializeField]
    private UnitFluidScrollUI fluidScrollUIPrefab;
	
	/// <summary>
	/// One scroll per scrollOrder slot, created lazily in InitializeScrolls and kept for later
	/// Apply calls.
	/// </summary>
	private UnitFluidScrollUI[] scrollUIs;
    private SetInfo setInfo;
    /// <summary>
    /// Builds a new SetInfo on every read, so GetScrollSetInfo can set defaultIndex and onChanged
    /// on it without affecting other reads; each row gets its table TID.
    /// </summary>
    private UnitFluidScrollUI.SetInfo playerTypeSetInfo
    {
        get
        {
            UnitFluidScrollUI.SetInfo selectInfo = new UnitFluidScrollUI.SetInfo();
            selectInfo.lstDetailItem = new List<UnitFluidScrollUI.DetailItem>();
            selectInfo.headTitle = Manage.Utility.GetStringFormat(950505);

            List<ChampionshipPlayerTypeOptionData> lstPlayerTypeOpt =
                Singleton<ChampionshipPlayerTypeOptionTBL>.Inst.lst;

            // OrderBy is a stable sort, so rows with equal orderNo keep their table order.
            lstPlayerTypeOpt = lstPlayerTypeOpt.OrderBy(item => item.orderNo).ToList();

            foreach (ChampionshipPlayerTypeOptionData item in lstPlayerTypeOpt)
            {
                UnitFluidScrollUI.DetailItem detailItem = new UnitFluidScrollUI.DetailItem(Manage.Utility.GetString(item.nameStringID), item.TID, UnitFluidScrollItemUI.ItemType.Default);
                selectInfo.lstDetailItem.Add(detailItem);
            }

            return selectInfo;
        }
    }

    /// <summary>
    /// Same pattern as the player type list, but rows are sorted by align and the labels come
    /// through GetStringFormat.
    /// </summary>
    private UnitFluidScrollUI.SetInfo matchInningSetInfo
    {
        get
        {
            UnitFluidScrollUI.SetInfo selectInfo = new UnitFluidScrollUI.SetInfo();
            selectInfo.lstDetailItem = new List<UnitFluidScrollUI.DetailItem>();
            selectInfo.headTitle = Manage.Utility.GetStringFormat(950506);

            List<ChampionshipInningOptionData> lstInningOption = ChampionshipInningOptionTBL.GetInningList();

            lstInningOption = lstInningOption.OrderBy(item => item.align).ToList();

            foreach (ChampionshipInningOptionData item in lstInningOption)
            {
                UnitFluidScrollUI.DetailItem detailItem = new UnitFluidScrollUI.DetailItem(Manage.Utility.GetStringFormat(item.inningStringID), item.TID, UnitFluidScrollItemUI.ItemType.Default);
                selectInfo.lstDetailItem.Add(detailItem);
            }

            return selectInfo;
        }
    }

    /// <summary>
    /// Skips null rows and rows flagged isOnlyOfficial, so those entry sizes never appear here; the
    /// label uses the same format 950533 that OnCompleteLineup uses for the confirmation text.
    /// </summary>
    private UnitFluidScrollUI.SetInfo entrySetInfo
    {
        get
        {
            UnitFluidScrollUI.SetInfo selectInfo = new UnitFluidScrollUI.SetInfo();
            selectInfo.headTitle = Manage.Utility.GetStringFormat(950507);
            selectInfo.lstDetailItem = new List<UnitFluidScrollUI.DetailItem>();

            List<ChampionshipEntryOptionData> lstEntryOption = Singleton<ChampionshipEntryOptionTBL>.Inst.lst;

            lstEntryOption = lstEntryOption.OrderBy(item => item.align).ToList();

            foreach (ChampionshipEntryOptionData item in lstEntryOption)
            {
                if (item != null)
                {
                    if (item.isOnlyOfficial) continue;

                    selectInfo.lstDetailItem.Add(new UnitFluidScrollUI.DetailItem(Manage.Utility.GetStringFormat(950533, item.entryMax), item.TID, UnitFluidScrollItemUI.ItemType.Default));
                }
            }

            return selectInfo;
        }
    }

    /// <summary>
    /// The scroll itself is marked as a Cost scroll, while each row picks its own item type based
    /// on its price.
    /// </summary>
    private UnitFluidScrollUI.SetInfo costSetInfo
    {
        get
        {
            UnitFluidScrollUI.SetInfo selectInfo = new UnitFluidScrollUI.SetInfo();
            selectInfo.itemType = UnitFluidScrollItemUI.ItemType.Cost;
            selectInfo.headTitle = Manage.Utility.GetStringFormat(950508);
            selectInfo.lstDetailItem = new List<UnitFluidScrollUI.DetailItem>();
            
            List<ChampionshipCostOptionData> lstCostOption = Singleton<ChampionshipCostOptionTBL>.Inst.lst;

            lstCostOption = lstCostOption.OrderBy(item => item.align).ToList();

            foreach (ChampionshipCostOptionData item in lstCostOption)
            {
                if (item != null)
                {
                    // A free row, guestCost 0, becomes a plain Default item from string 950114. A
                    // priced row such as 500 becomes a Cost item that carries its money type,
                    // which OnChangedCost later uses for the button icon.
                    if (item.guestCost == 0)
                    {
                        selectInfo.lstDetailItem.Add(new UnitFluidScrollUI.DetailItem(Manage.Utility.GetString(950114, item.guestCost), item.TID, UnitFluidScrollItemUI.ItemType.Default));
                    }
                    else
                    {
                        selectInfo.lstDetailItem.Add(new UnitFluidScrollUI.DetailItem(Manage.Utility.GetStringFormat(900717, item.guestCost), item.TID, UnitFluidScrollItemUI.ItemType.Cost, (MoneyType) item.guestCostType));
                    }
                }

            }

            return selectInfo;
        }
    }

    /// <summary>
    /// GetScrollSetInfo has cases only for the first four kinds and returns null for StartTime and
    /// Interval.
    /// </summary>
    private enum ScrollKind
    {
        PlayerType,
        Inning,
        Entry,
        Cost,
        StartTime,
        Interval
    }

    /// <summary>
    /// Reset to false on every Apply, handed to the lineup box, and used by RefreshButton to enable
    /// the create button.
    /// </summary>
    private bool isRosterOK { get; set; }

    private ChampionshipLineupSettingBoxUI.SetInfo lineupSetInfo { get; set; }

    /// <summary>
    /// Returns the open UI's setInfo, or a new SetInfo when the UI or its setInfo is absent, so
    /// callers always get an object to fill before calling Open.
    /// </summary>
    public static SetInfo GetSetInfo()
    {
        ChampionshipCustomRoomCreationBoxUI usrUI = MainUI.GetUI<ChampionshipCustomRoomCreationBoxUI>(UI.ChampionshipCustomRoomCreationBoxUI);
        if (usrUI != null)
        {
            var si = usrUI.setInfo;
            return si != null ? si : new SetInfo();
        }
        else
        {
            return new SetInfo();
        }
    }

    /// <summary>
    /// A null setInfo returns null before anything is activated.
    /// </summary>
    public static ChampionshipCustomRoomCreationBoxUI Open(SetInfo setInfo)
    {
        if (setInfo == null)
        {
            return null;
        }
        var ui = MainUI.ActiveUI<ChampionshipCustomRoomCreationBoxUI>(UI.ChampionshipCustomRoomCreationBoxUI, new UIResc(2002), 920, false, false);
        if (ui != null)
        {
            ui.Apply(setInfo);
        }
        ui.SetActive(true);

        return ui;
    }
    
	/// <summary>
	/// Same as Open except that it does not call SetActive(true), so the popup is prepared and
	/// filled but not shown.
	/// </summary>
	public static ChampionshipCustomRoomCreationBoxUI Caching(SetInfo setInfo)
    {
        if (setInfo == null)
        {
            return null;
        }
        var ui = MainUI.ActiveUI<ChampionshipCustomRoomCreationBoxUI>(UI.ChampionshipCustomRoomCreationBoxUI, new UIResc(2002), 920, false, false);
        if (ui != null)
        {
            ui.Apply(setInfo);
        }
        return ui;
    }

    /// <summary>
    /// Does nothing when the UI has never been created.
    /// </summary>
    public static void Close()
    {
        ChampionshipCustomRoomCreationBoxUI usrUI = MainUI.GetUI<ChampionshipCustomRoomCreationBoxUI>(UI.ChampionshipCustomRoomCreationBoxUI);
        if (usrUI != null)
        {
            usrUI.ClosePopup();
        }
    }

    /// <summary>
    /// Sets up the frame and string sub-UIs before setting the popup title.
    /// </summary>
    public override void Init()
    {
        base.Init();


        if(popupFrameUI != null)
        {
            popupFrameUI.Init();
        }

        if(unitStringUI != null)
        {
            unitStringUI.Init();
        }

        popupFrameUI.SetTitle(950019);
    }

    public override void Clear()
    {
        base.Clear();
    }

    /// <summary>
    /// Closing through ClosePopup means the caller's onClose still runs; returning true reports
    /// that the shut was handled.
    /// </summary>
    public override bool Shuts()
    {
        ClosePopup();
        return true;
    }

    /// <summary>
    /// setInfo is stored before the null check, so Apply(null) clears the stored info and returns.
    /// </summary>
    public void Apply(SetInfo setInfo)
    {
        this.setInfo = setInfo;

        if (setInfo == null)
        {
            return;
        }

        // The scrolls must be applied before the Reset loop, because Reset acts on the content
        // InitializeScrolls just supplied.
        isRosterOK = false;

        UIUtil.SetText(inputField_Password, string.Empty);
        UIUtil.SetText(inputField_Title, string.Empty);
        InitializeScrolls();

        ApplyString();
        
        foreach(var item in scrollUIs)
        {
            if(item != null)
            {
                item.Reset();
            }
        }
    }

    private void ApplyString()
    {
        int roomNameCountMin = ChampionshipDefineTBL.GetData(ChampionshipDefineData.RoomNameCountMin);
        int roomNameCountMax = ChampionshipDefineTBL.GetData(ChampionshipDefineData.RoomNameCountMax);

        int roomPinLimit = ChampionshipDefineTBL.GetData(ChampionshipDefineData.RoomPinLimit);

        UnitStringUI.Set(unitStringUI, 0, 950502);
        // These four values, two halved and two raw, are the same ones OnClickCreate puts into its
        // length error message, so change both places together.
        UnitStringUI.Set(unitStringUI, 1, 950503, roomNameCountMin / 2, roomNameCountMax / 2, roomNameCountMin, roomNameCountMax);
        UnitStringUI.Set(unitStringUI, 2, 950509);
        UnitStringUI.Set(unitStringUI, 3, 950504, roomPinLimit);
        UnitStringUI.Set(unitStringUI, 4, 950512);
        UnitStringUI.Set(unitStringUI, 5, 950605);
    }

    private void InitializeScrolls()
    {
        if (scrollUIs == null)
        {
            // The array is sized from scrollOrder only on the first call and reused after that.
            scrollUIs = new UnitFluidScrollUI[scrollOrder.Length];
        }

        for(int index = 0; index < scrollOrder.Length; ++index)
        {
            ScrollKind kind = scrollOrder[index];

            if(scrollUIs[index] == null)
            {
                // A slot whose creation returned null is tried again on the next Apply.
                scrollUIs[index] = MakeUI<UnitFluidScrollUI>(scrollParent, new UIResc("Common", string.Empty, "FluidScrollUI", fluidScrollUIPrefab), true, false);
            }

            if(scrollUIs[index] != null)
            {                
                // Scrolls are never blocked here; defaultIndex comes from the TID already in
                // roomSetInfo, so an earlier choice is preselected.
                var ssi = GetScrollSetInfo(kind, false);
                scrollUIs[index].Apply(ssi);
            }
        }
    }

    /// <summary>
    /// Maps a scroll kind to a freshly built list, its preselected TID from roomSetInfo and the
    /// handler that writes changes back; isScrollBlock is set only when a list was built.
    /// </summary>
    private UnitFluidScrollUI.SetInfo GetScrollSetInfo(ScrollKind scrollKind, bool isScrollBlock)
    {
        UnitFluidScrollUI.SetInfo setInfo = null;

        switch (scrollKind)
        {
            case ScrollKind.PlayerType:
                setInfo = playerTypeSetInfo;
                setInfo.defaultIndex = this.setInfo.roomSetInfo.playerTypeTID;
                setInfo.onChanged = OnChangedPlayerType;
                break;
            case ScrollKind.Inning:
                setInfo = matchInningSetInfo;
                setInfo.defaultIndex = this.setInfo.roomSetInfo.inningOptionTID;
                setInfo.onChanged = OnChangedInningType;
                break;
            case ScrollKind.Entry:
                setInfo = entrySetInfo;
                setInfo.defaultIndex = this.setInfo.roomSetInfo.entryOptionTID;
                setInfo.onChanged = OnChangedEntryType;
                break;
            case ScrollKind.Cost:
                setInfo = costSetInfo;
                setInfo.defaultIndex = this.setInfo.roomSetInfo.costOptionTID;
                setInfo.onChanged = OnChangedCost;
                break;
        }

        if (setInfo != null)
        {
            setInfo.isScrollBlock = isScrollBlock;
        }

        return setInfo;
    }

    private void RefreshButton()
    {
        UIUtil.SetButtonEnabled(button_Create, isRosterOK);
    }

    /// <summary>
    /// Each change handler ignores a null item and otherwise stores the item's value as the
    /// matching TID in roomSetInfo.
    /// </summary>
    private void OnChangedPlayerType(UnitFluidScrollItemUI scrollItem)
    {
        if (scrollItem == null)
        {
            return;
        }

        setInfo.roomSetInfo.playerTypeTID = scrollItem.value;
    }

    private void OnChangedInningType(UnitFluidScrollItemUI scrollItem)
    {
        if (scrollItem == null)
        {
            return;
        }

        setInfo.roomSetInfo.inningOptionTID = scrollItem.value;
    }

    private void OnChangedEntryType(UnitFluidScrollItemUI scrollItem)
    {
        if(scrollItem == null)
        {
            return;
        }

        setInfo.roomSetInfo.entryOptionTID = scrollItem.value;
    }

    /// <summary>
    /// Besides storing the TID, this updates the cost badge on the create button.
    /// </summary>
    private void OnChangedCost(UnitFluidScrollItemUI scrollItem)
    {
        if(scrollItem == null)
        {
            return;
        }

        setInfo.roomSetInfo.costOptionTID = scrollItem.value;

        ChampionshipCostOptionData costData = ChampionshipCostOptionTBL.GetData(setInfo.roomSetInfo.costOptionTID);

        if(costData == null)
        {
            return;
        }

        // The "n0" format adds group separators and no decimals; for example, 1500 shows as
        // "1,500" in an English culture.
        UIUtil.SetText(text_Cost, string.Format("{0:n0}", costData.guestCost));

        // The badge is hidden for free rooms, so only priced options show an icon and amount.
        UIUtil.SetActive(group_CostOfButton, costData.guestCost != 0);

        Manage.Utility.SetMoneyIcon(image_CostIcon, scrollItem.moneyType, true);
    }

    /// <summary>
    /// Clear runs first, then the caller's onClose, then the popup hides; setInfo must already be
    /// set by Apply.
    /// </summary>
    public void ClosePopup()
    {
        Clear();
        if (setInfo.onClose != null) setInfo.onClose();
        SetActive(false);
    }

    public void OnClickClose()
    {
        ClosePopup();
    }

    /// <summary>
    /// Checks run in order and each failure shows a message and returns, which leaves the popup
    /// open with its input kept.
    /// </summary>
    public void OnClickCreate()
    {
        int limitCount = ChampionshipDefineTBL.GetData(ChampionshipDefineData.RoomPinLimit);
        int passwordLength = Manage.Utility.GetTextLength(inputField_Password.text);
        int roomTitleLength = Manage.Utility.GetTextLength(inputField_Title.text);

        ChampionshipInningOptionData inningOption = ChampionshipInningOptionTBL.GetData(setInfo.roomSetInfo.inningOptionTID);
        ChampionshipEntryOptionData entryOption = ChampionshipEntryOptionTBL.GetData(setInfo.roomSetInfo.entryOptionTID);
        ChampionshipCostOptionData costOption = ChampionshipCostOptionTBL.GetData(setInfo.roomSetInfo.costOptionTID);
        ChampionshipPlayerTypeOptionData playerTypeOption = ChampionshipPlayerTypeOptionTBL.GetData(setInfo.roomSetInfo.playerTypeTID);

        // The player type decides the roster, so without it the flow cannot go on; it logs and
        // breaks into the debugger.
        if (playerTypeOption == null)
        {
            Debug.LogError("!!======= ERROR =======!! ");
            Debug.DebugBreak();
            return;
        }

        // Rooms that use the player's own club team need a created club.
        if (playerTypeOption.rosterType == Championship.RosterType.MyClubTeam && Singleton<MyClubManager>.Inst.isCreate == false)
        {
            MessageBoxUI.Open(MsgType.Ok, 950616);
            return;
        }

        int entryMax = entryOption.entryMax;

        int roomNameCountMin = ChampionshipDefineTBL.GetData(ChampionshipDefineData.RoomNameCountMin);
        int roomNameCountMax = ChampionshipDefineTBL.GetData(ChampionshipDefineData.RoomNameCountMax);

        // An empty title gets its own message before the range check.
        if(roomTitleLength == 0)
        {
            MessageBoxUI.Open(MsgType.Ok, 950534);
            return;
        }

        // For example, with a minimum of 4 and a maximum of 20, lengths 3 and 21 are rejected and
        // 4 through 20 pass.
        if(roomTitleLength > roomNameCountMax || roomTitleLength < roomNameCountMin)
        {
            MessageBoxUI.Open(MsgType.Ok, Manage.Utility.GetStringFormat(950516, roomNameCountMin / 2, roomNameCountMax / 2, roomNameCountMin, roomNameCountMax));
            return;
        }

        // The name is stored before the PIN and balance checks, so a later failure still leaves
        // the new name in roomSetInfo.
        setInfo.roomSetInfo.roomName = inputField_Title.text;

        // A PIN is either empty or exactly limitCount long; with a limit of 4, "" and "1234" pass
        // but "12" is rejected.
        if(passwordLength != 0 && passwordLength != limitCount)
        {
             MessageBoxUI.Open(MsgType.Ok, Manage.Utility.GetStringFormat(950542, limitCount));
            return;
        }

        // The PIN is stored as an int, and an empty field is stored as 0; the secret flag marks a
        // room with a PIN, so "0000" is a PIN too.
        setInfo.roomSetInfo.isSecret = passwordLength > 0;
        // int.Parse needs digits only, and leading zeros are lost, so "0012" is stored as 12.
        setInfo.roomSetInfo.password = passwordLength > 0 ? int.Parse(inputField_Password.text) : 0;

        // The balance is checked in the currency the cost option names.
        if (Singleton<UserInfo>.Inst.GetMoney((MoneyType) costOption.guestCostType) < costOption.guestCost)
        {
            MessageBoxUI.Open(MsgType.Ok, Manage.Utility.GetStringFormat(930919, Manage.Utility.GetMoneyString((MoneyType) costOption.guestCostType)));
            return;
        }

        // Passing every check does not create the room yet; creation waits for the lineup box and
        // the confirmation.
        OnOpenLineupSettingBox();
    }

    /// <summary>
    /// Removes one leading '.' or '-' per change, for example "-12" becomes "12", so the PIN text
    /// keeps a form int.Parse can read.
    /// </summary>
    public void OnPasswordChanged()
    {
        if(inputField_Password != null && inputField_Password.text.Length > 0)
        {
            if (inputField_Password.text[0] == '.' || inputField_Password.text[0] == '-')
            {
                inputField_Password.text = inputField_Password.text.Remove(0, 1);
            }
        }
    }

    //필팅 팀 정보 설정 박스 오픈
    private void OnOpenLineupSettingBox()
    {
        // Reuses the lineup box's shared SetInfo and clears it, so no room or team from an earlier
        // use carries over.
        var ssi = ChampionshipLineupSettingBoxUI.GetSetInfo();
        ssi.Reset();
        ssi.roomInfo = null;
        ssi.teamInfo = null;
        ChampionshipPlayerTypeOptionData playerTypeOption = ChampionshipPlayerTypeOptionTBL.GetData(setInfo.roomSetInfo.playerTypeTID);
        // This is compared before rosterType is overwritten, so BuildRoster can tell whether the
        // roster type differs from the previous one.
        bool isChangedRosterType = ssi.rosterType != playerTypeOption.rosterType;
        ssi.rosterType = playerTypeOption.rosterType;
        ssi.rosterGroupTID = playerTypeOption.rosterTID;
        ssi.isRosterOK = isRosterOK;
        ssi.onClose = OnCompleteLineup;
        ssi.BuildRoster(isChangedRosterType);
        ChampionshipLineupSettingBoxUI.Open(ssi);
    }

    //팀 선택이 끝났을 때
    private void OnCompleteLineup(Championship.RoomInfo roomInfo, Championship.Team teamInfo)
    {
        // All four option rows are looked up again from the TIDs in roomSetInfo, so the
        // confirmation shows the values as they stand when the lineup box closes.
        ChampionshipInningOptionData inning = ChampionshipInningOptionTBL.GetData(setInfo.roomSetInfo.inningOptionTID);
        ChampionshipEntryOptionData entry = ChampionshipEntryOptionTBL.GetData(setInfo.roomSetInfo.entryOptionTID);
        ChampionshipCostOptionData cost = ChampionshipCostOptionTBL.GetData(setInfo.roomSetInfo.costOptionTID);
        ChampionshipPlayerTypeOptionData playerType = ChampionshipPlayerTypeOptionTBL.GetData(setInfo.roomSetInfo.playerTypeTID);
        // Whether the room is locked is worked out again from the current PIN field, matching the
        // isSecret rule in OnClickCreate.
        bool isLocked = Manage.Utility.GetTextLength(inputField_Password.text) > 0;

        string maxEntryString = Manage.Utility.GetStringFormat(950533, entry.entryMax);
        string createMessage = string.Empty;

        // The locked message 950549 also shows the PIN text; the unlocked message 950548 takes the
        // same arguments without it.
        if (isLocked)
        {
            createMessage = Manage.Utility.GetStringFormat(950549, 
                inputField_Title.text, -1, 
                Manage.Utility.GetString(inning.inningStringID), maxEntryString, 
                Manage.Utility.GetMonyValue((MoneyType)cost.guestCostType, cost.guestCost, true), 
                0, 0, inputField_Password.text, Manage.Utility.GetString(playerType.nameStringID));
        }
        else
        {
            createMessage = Manage.Utility.GetStringFormat(950548, 
                inputField_Title.text, -1, 
                Manage.Utility.GetString(inning.inningStringID), maxEntryString, 
                Manage.Utility.GetMonyValue((MoneyType)cost.guestCostType, cost.guestCost, true), 
                0, 0, Manage.Utility.GetString(playerType.nameStringID));
        }   

        // Only OK calls onCreate, with the stored room settings and the team from the lineup box;
        // Cancel leaves the popup open so the settings can be changed.
        MessageBoxUI.Open(MsgType.OkCancel, ((MsgID id) =>
        {
            if(id == MsgID.Ok)
            {
                if(setInfo.onCreate != null)
                {
                    setInfo.onCreate(setInfo.roomSetInfo, teamInfo);
                }
            }
        }), createMessage);
    }
}
