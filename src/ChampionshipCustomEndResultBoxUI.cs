/*
 * Result popup for a finished custom championship. Open stores the SetInfo and fills three areas
 * from it: the room number and title, the local user's level, name, finishing round and reward,
 * and the winner and runner-up with their rewards. Apply then sets isRebuild, so the next
 * LateUpdate forces one layout rebuild of every rt_Rebuild transform and clears the flag.
 * GetSetInfo lets other code read the current SetInfo and falls back to a fresh default when the
 * popup or its data is absent. Closing runs Clear, hides the object, then calls onClose.
 */
using System;
using System. Collections;
using System. Collections. Generic;
using UnityEngine;
using UnityEngine. UI;
using UnityEngine.Serialization;

/// <summary>
/// 초정 결과 팝업
/// </summary>
public class ChampionshipCustomEndResultBoxUI : UIBase
{
    [SerializeField]
    private Text text_RoomNumber;
    [SerializeField]
    private Text text_RoomTitle;

    [SerializeField]
    private Text text_MyLevelUserName;
    [SerializeField]
    private Text text_MyRound;

    [SerializeField]
    private Text text_WinnerUserName;
    [SerializeField]
    private Unit.UnitItemUI unit_WiinerReward;

    [SerializeField]
    private Text text_SecondWinnerUserName;
    [SerializeField]
    private Unit.UnitItemUI unit_SecondReward;

    [SerializeField]
    private Unit.UnitItemUI unit_MyReward;

    [SerializeField]
    private GameObject go_Reward;
    [SerializeField]
    private GameObject go_NonReward;

    [SerializeField]
    private GameObject go_WinnerReward;
    [SerializeField]
    private GameObject go_SemiReward;

    [SerializeField]
    private PopupFrameUI popupFrameUI;
    [SerializeField]
    private Unit.UnitStringUI unitStringUI;

    [SerializeField]
    private int roomNumTitleInterval;

    public SetInfo setInfo;

    [SerializeField]
    private RectTransform[] rt_Rebuild;
    /// <summary>
    /// Set by Apply and cleared by Reposition, so the forced rebuild happens once per Apply, on the
    /// first LateUpdate after the new texts are set.
    /// </summary>
    private bool isRebuild = false;
    
    /// <summary>
    /// One finisher in the MVP area. accountID is compared with the local account for isWinner and
    /// isSecond. Level and name form the label, and rewardItem.isValid toggles the reward slot.
    /// </summary>
    public class MVPInfo
    {
        public int accountID;
        public int accountLevel;
        public string accountName;
        public ItemUnitEx rewardItem;
    }

    /// <summary>
    /// @brief SetInfo를 리턴합니다. 없으면 체크 할 수 없으니 기본값을 리턴합니다.
    /// @return : SetInfo
    /// </summary>
    public static SetInfo GetSetInfo()
    {
        // Never returns null. A default SetInfo has champMode None, roomID 0 and fresh MVPInfo
        // objects, so callers can read those fields directly.
        var toast = MainUI.GetUI<ChampionshipCustomEndResultBoxUI>(UI.ChampionshipCustomEndResultBoxUI);
        if(null != toast)
        {
            var setInfo = toast.setInfo;
            return setInfo == null ? new SetInfo() : setInfo;
        }
        return new SetInfo();
    }

    public static ChampionshipCustomEndResultBoxUI Open(SetInfo setInfo)
    {
        if (null == setInfo)
        {
            return null;
        }

        ChampionshipCustomEndResultBoxUI ui = MainUI.ActiveUI<ChampionshipCustomEndResultBoxUI>(UI.ChampionshipCustomEndResultBoxUI, new UIResc("Championship", "Custom", "ChampionshipCustomEndResultBoxUI"), 920);
        if (null != ui)
        {
            ui.Apply(setInfo);
        }
        ui.SetActive(true);
        return null;
    }

    public static void Close()
    {
        ChampionshipCustomEndResultBoxUI ui = MainUI.GetUI<ChampionshipCustomEndResultBoxUI>(UI.ChampionshipCustomEndResultBoxUI);
        if (null != ui)
        {
            ui.ClosePopup();
        }
    }

    /// <summary>
    /// Does nothing until Apply sets isRebuild, then rebuilds once.
    /// </summary>
    void LateUpdate()
    {
        if(isRebuild == false)
        {
            return;
        }

        Reposition();
    }

    public override void Init()
    {
        base.Init();

        if (null != popupFrameUI)
        {
            popupFrameUI.Init();
        }

        if (null != unitStringUI)
        {
            unitStringUI.Init();
        }

        // The title and the six label slots are set from string ids once at Init, not on each
        // Apply.
        popupFrameUI.SetTitle(950552);
        Unit.UnitStringUI.Set(unitStringUI, 0, 950562);     //MVP
        Unit.UnitStringUI.Set(unitStringUI, 1, 900501);     //내정보
        Unit.UnitStringUI.Set(unitStringUI, 2, 950554);     //나의 기록
        Unit.UnitStringUI.Set(unitStringUI, 3, 950022);     //우승
        Unit.UnitStringUI.Set(unitStringUI, 4, 950023);     //준우승
        Unit.UnitStringUI.Set(unitStringUI, 5, 950043);     //보상
    }

    public override void Clear()
    {
        base.Clear();
    }

    public override bool Shuts()
    {
        ClosePopup();

        return true;
    }

    public void Apply(SetInfo setInfo)
    {
        // All three fill steps read this.setInfo, so it must be stored before they run.
        this.setInfo = setInfo;

        ApplyRoomInfo();
        ApplyUserInfo();
        ApplyMVPs();

        isRebuild = true;
    }

    public void ClosePopup()
    {
        // Here onClose runs after the object is hidden.
        Clear();
        SetActive(false);

        if(null != setInfo.onClose)
        {
            setInfo.onClose();
        }
    }


    private void ApplyRoomInfo()
    {
        // A roomID of 0 or below leaves the label empty. For example, 0 shows nothing, while 57 is
        // formatted through string 950018.
        if (setInfo.roomID <= 0)
        {
            UIUtil.SetText(text_RoomNumber, string.Empty);
        }
        else
        {
            UIUtil.SetText(text_RoomNumber, Manage.Utility.GetStringFormat(950018, setInfo.roomID));
        }
            
        UIUtil.SetText(text_RoomTitle, setInfo.roomName);
    }

    private void ApplyUserInfo()
    {
        // Level and name come from the UserInfo singleton, not from SetInfo.
        UIUtil.SetText(text_MyLevelUserName, 950061, Singleton<UserInfo>.Inst.account.accountLevel, Singleton<UserInfo>.Inst.accountName);
        
        // Winner is checked before runner-up, so an ID matching both shows the winner text. Anyone
        // else gets a round label from roundOf, which is derived from userRank.
        if (setInfo.isWinner)
        {
            UIUtil.SetText(text_MyRound, Manage.Utility.GetString(950558));
        }
        else if (setInfo.isSecond)
        {
            UIUtil.SetText(text_MyRound, Manage.Utility.GetString(950559));
        }
        else
        {
            UIUtil.SetText(text_MyRound, Manage.Utility.GetStringFormat(950556, setInfo.roundOf));
        }

        // go_Reward and go_NonReward always get opposite states. The item slot is filled only when
        // there is a reward.
        UIUtil.SetActive(go_Reward, setInfo.rewardItem.isValid);
        UIUtil.SetActive(go_NonReward, !setInfo.rewardItem.isValid);

        if (null != unit_MyReward && setInfo.rewardItem.isValid)
        {
            unit_MyReward.Apply(setInfo.rewardItem, Unit.UnitItemUI.NameType.xCOUNT);
        }
    }

    private void ApplyMVPs()
    {
        ApplyMVPUnit(text_WinnerUserName, setInfo.winnerInfo);
        ApplyMVPUnit(text_SecondWinnerUserName, setInfo.secondInfo);

        // Names are written regardless of rewards, so a default MVPInfo still gets a label with
        // level 0. Each reward slot shows only for a valid item.
        UIUtil.SetActive(go_WinnerReward, setInfo.winnerInfo.rewardItem.isValid);
        UIUtil.SetActive(go_SemiReward, setInfo.secondInfo.rewardItem.isValid);

        if (null != unit_WiinerReward && setInfo.winnerInfo.rewardItem.isValid)
        {
            unit_WiinerReward.Apply(setInfo.winnerInfo.rewardItem, Unit.UnitItemUI.NameType.xCOUNT);
        }

        if (null != unit_SecondReward && setInfo.secondInfo.rewardItem.isValid)
        {
            unit_SecondReward.Apply(setInfo.secondInfo.rewardItem, Unit.UnitItemUI.NameType.xCOUNT);
        }
    }
    
    private void ApplyMVPUnit(Text text_UserName, MVPInfo mvpItemInfo)
    {
        UIUtil.SetText(text_UserName, Manage.Utility.GetStringFormat(950061, mvpItemInfo.accountLevel, mvpItemInfo.accountName));
    }

    /// <summary>
    /// The flag is cleared first so the rebuild runs once. ForceRebuildLayoutImmediate recomputes
    /// each layout at once, so sizes follow the new text lengths.
    /// </summary>
    private void Reposition()
    {
        isRebuild = false;

        foreach (var rt in rt_Rebuild)
        {
            UnityEngine.UI.LayoutRebuilder.ForceRebuildLayoutImmediate(rt);
        }
    }

    // ===========================================================================================
    // EVENT
    // ===========================================================================================
    public void OnClickClose()
    {
        ClosePopup();
    }

    public void OnClickOk()
    {
        ClosePopup();
    }

    // ===========================================================================================
    // INNER CLASS
    // ===========================================================================================
    public class SetInfo
    {
        public Championship.ChampMode champMode = Championship.ChampMode.None;
        public int roomID;
        public string roomName;
        public Championship.RankType userRank;
        public MVPInfo winnerInfo = new MVPInfo();
        public MVPInfo secondInfo = new MVPInfo();
        public ItemUnitEx rewardItem;
        public Action onClose;
        
        public int roundOf 
        {
            get
            {
                return Championship.Utility.GetRoundOfToRankType(userRank);
            }
        }

        public bool isWinner 
        {
            get
            {
                return Singleton<UserInfo>.Inst.accountID == winnerInfo.accountID;
            }
        }

        public bool isSecond
        {
            get
            {
                return Singleton<UserInfo>.Inst.accountID == secondInfo.accountID;
            }
        }

        /// <summary>
        /// Replaces the MVPInfo objects rather than clearing them, so references held elsewhere
        /// keep their old data. rewardItem gets a new ItemUnitEx here, whereas a freshly
        /// constructed SetInfo leaves it at its default.
        /// </summary>
        public void Reset()
        {
            champMode = Championship.ChampMode.None;
            roomID = 0;
            roomName = null;
            userRank = Championship.RankType.None;
            rewardItem = new ItemUnitEx();
            winnerInfo = new MVPInfo();
            secondInfo = new MVPInfo();
            onClose = null;
        }
    }
}
