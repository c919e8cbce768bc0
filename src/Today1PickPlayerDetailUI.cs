/*
 * Shows a popup with one player's card, season and last-match records, team logo, tendency, points
 * and pick rate. Both static Open overloads activate the same UI slot and then call Apply. The
 * id-only overload looks the player up in the today manager for points and pick rate, and closes
 * the popup if no entry exists. Init sets up the child widgets, creates the large card when none
 * is assigned, and writes the fixed strings. Apply chooses a pitcher or batter record layout
 * before it fills each record panel.
 */
using Manage;
using Today;
using Unit;
using UnityEngine;
using UnityEngine.UI;

public class Today1PickPlayerDetailUI : UIManager
{
    [SerializeField] PopupFrameUI frameUI = null;
    [SerializeField] UnitRecordUI seasonRecUI = null;
    [SerializeField] UnitRecordUI lastMatchRecUI = null;
    [SerializeField] UnitPlayerUI playerUI = null;

    [SerializeField] UnitStringUI stringUI      = null;

    [SerializeField] GameObject cardRoot        = null;
    [SerializeField] GameObject go_Tendency = null;
    [SerializeField] PlayerCard_Large uiCard    = null;

    [SerializeField] Text txt_point = null;
    [SerializeField] Text txt_pickRate = null;

    [SerializeField] Image img_teamLogo = null;
    [SerializeField] Text txt_tendency = null;

    [SerializeField] Text txt_seasonRecTitle = null;
    [SerializeField] Text txt_lastRecTitle = null;


    /// <summary>
    /// 선수 상세 화면 열기.
    /// </summary>
    public static Today1PickPlayerDetailUI Open(int playerTID)
    {
        // This call uses the same arguments as the other Open overload, so both paths bring up the
        // same popup object.
        Today1PickPlayerDetailUI ui = MainUI.ActiveUI<Today1PickPlayerDetailUI>(
                                    UI.PlayerDetailBoxUI,
                                    new UIResc(14010), 950, true, false);
        if (null != ui)
        {
            ui.Apply(playerTID);
        }
        return ui;
    }

    /// <summary>
    /// 선수 상세 화면 열기.
    /// </summary>
    public static Today1PickPlayerDetailUI Open(int playerTID, int point, float pickRate, IRecord season = null, IRecord lastDay = null)
    {
        Today1PickPlayerDetailUI ui = MainUI.ActiveUI<Today1PickPlayerDetailUI>(
                                    UI.PlayerDetailBoxUI,
                                    new UIResc(14010), 950, true, false);
        if (null != ui)
        {
            ui.Apply(playerTID, point, pickRate, season, lastDay);
        }
        return ui;
    }

    /// <summary>
    /// 선수 상세 화면 닫기
    /// </summary>
    public static Today1PickPlayerDetailUI Close()
    {
        Today1PickPlayerDetailUI ui = MainUI.GetUI<Today1PickPlayerDetailUI>(UI.PlayerDetailBoxUI);
        if (null != ui)
            ui.OnClickClose();
        return ui;
    }

    public DataCenter.TodayModeManager todayMgr { get { return DataCenter.Inst.todayMgr; } }

    public override void Init()
    {
        NewBases(1);
        base.Init();

        if (null != frameUI)
        {
            frameUI.Init();
        }

        stringUI.Init();
        playerUI.Init();

        seasonRecUI.Init();
        lastMatchRecUI.Init();

        // Card 생성및 초기화 
        if (null == uiCard)
        {
            // The card is created only when none is assigned, and later Apply calls reuse it.
            uiCard = GameObject.Instantiate(AppResc.playerCard_Large);
            uiCard.transform.SetParent(cardRoot.transform);
            uiCard.transform.localScale = Vector3.one;
            uiCard.transform.localPosition = Vector3.zero;
        }



        SetString();
    }

    public override void Clear()
    {
        base.Clear();

    }

    public override bool Shuts()
    {
        // Shutting the popup goes through the normal close path and always reports true.
        OnClickClose();
        return true;
    }

    /// <summary>
    /// 유저장 플레이어의 데이터 세팅 
    /// </summary>
    void Apply(int playerTID)
    {
        // Points and pick rate come from the manager's player entry. Both records are passed as
        // null, so the last-match panel receives null.
        var userData = DataCenter.Inst.todayMgr.common.GetPlayer(playerTID);
        if (null != userData)
        {
            Apply(playerTID, userData.point, userData.pickRate, null, null);
        }
        else
        {
            // With no entry, the popup closes through the static Close, which finds this instance
            // by its UI slot.
            Close();
        }
    }


    void Apply(int playerTID, int point, float pickRate, IRecord season, IRecord lastDay)
    {
        // The tendency box is hidden first and turned back on only when a tendency is found, so a
        // previous player's tendency does not remain.
        UIUtil.SetActive(go_Tendency, false);
        var pBase = PlayerFactory.BuildNewCard(playerTID);
        // If no card is built, the name, records, card, logo and tendency keep their previous
        // contents; only points and pick rate below are updated.
        if (null != pBase)
        {
            // 선수 이름 사인 등등 세팅 
            playerUI.Apply(playerTID);

            UIUtil.SetText(txt_seasonRecTitle, Manage.Utility.GetStringFormat(910046, pBase.year));// {0}년도
            // Both record panels get a layout by role: nine slots, 0 to 8, with pitching stats for
            // pitchers and batting stats otherwise. The layout is set before Apply fills the
            // values.
            if (pBase.isPitcher)
                SetType_PitcherRecord(seasonRecUI);
            else
                SetType_BatterRecord(seasonRecUI);
            // The season panel is filled from the built card's realRecord.
            seasonRecUI.Apply(pBase.realRecord);
            // 마지막 경기 기록 
            UIUtil.SetText(txt_lastRecTitle, Manage.Utility.GetString(971033)); // "마지막 경기 기록"

            if (pBase.isPitcher)
                SetType_PitcherRecord(lastMatchRecUI);
            else
                SetType_BatterRecord(lastMatchRecUI);
            lastMatchRecUI.Apply(lastDay);


            uiCard.SetPlayer(playerTID);
            uiCard.SetActive(true);

            // 팀명, 팀로고 
            int teamTID = pBase.playerData.teamTID;
            var teamData = TeamResourceTBL.GetData(teamTID);
            if (null != teamData)
            {
                UIUtil.SetImage(img_teamLogo, Manage.Utility.GetAtlasTeamMark410(), teamData.emblem_410);
            }

            // 선수 성향 
            if (pBase.playerData.IsHaveTendency())
            {
                // Only the first tendency entry is shown.
                var data = PlayerDefineTendencyTBL.GetData(pBase.playerData.tendency[0]);
                if (null != data)
                {
                    UIUtil.SetText(txt_tendency, data.name);    // 선수 성향 
                    UIUtil.SetActive(go_Tendency, true);
                }
            }
        }

        UIUtil.SetText(txt_point, Manage.Utility.GetStringFormat(971005, Manage.Utility.GetNumberString(point)));   // {0}점
        // F2 keeps two decimals, so a rate of 12.5 is shown as 12.50 inside format 930130.
        UIUtil.SetText(txt_pickRate, Manage.Utility.GetStringFormat(930130, pickRate.ToString("F2")));            // {0}%
        
    }

    /// <summary>
    /// string 값 세팅 
    /// </summary>
    void SetString()
    {
        UnitStringUI.Set(stringUI, 0, 971003);
        UnitStringUI.Set(stringUI, 1, 971004);
    }


    void SetType_PitcherRecord(UnitRecordUI rec)
    {
        rec.SetType(UnitEnum.PlayerRecord.P_ERA, 0);
        rec.SetType(UnitEnum.PlayerRecord.P_Inning, 1);
        rec.SetType(UnitEnum.PlayerRecord.P_Win, 2);

        rec.SetType(UnitEnum.PlayerRecord.P_Lose, 3);
        rec.SetType(UnitEnum.PlayerRecord.P_Save, 4);
        rec.SetType(UnitEnum.PlayerRecord.P_PStrikeOut, 5);

        rec.SetType(UnitEnum.PlayerRecord.P_Hold, 6);
        rec.SetType(UnitEnum.PlayerRecord.P_Balls, 7);
        rec.SetType(UnitEnum.PlayerRecord.P_WHIP, 8);
    }

    void SetType_BatterRecord(UnitRecordUI rec)
    {
        rec.SetType(UnitEnum.PlayerRecord.B_AVG, 0);        // "타율", 0~1
        rec.SetType(UnitEnum.PlayerRecord.B_AB, 1);         // "타수", int
        rec.SetType(UnitEnum.PlayerRecord.B_HIT, 2);        // "안타", int

        rec.SetType(UnitEnum.PlayerRecord.B_Homerun, 3);    // "홈런", int
        rec.SetType(UnitEnum.PlayerRecord.B_StealSuccess, 4);  // "도루", int
        rec.SetType(UnitEnum.PlayerRecord.B_RBI, 5);        // "#", int

        rec.SetType(UnitEnum.PlayerRecord.B_Runs, 6);        // "#", int
        rec.SetType(UnitEnum.PlayerRecord.B_OBP, 7);        // "#", double
        rec.SetType(UnitEnum.PlayerRecord.B_OPS, 8);        // "#", double
    }

    public void OnClickClose()
    {
        // Plays the cancel sound and hides the popup; Shuts and the static Close both end here.
        AppSound.PlayUISound(UIEffectSound.Cancel);
        SetActive(false); 
    }

}
