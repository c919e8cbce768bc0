/*
 * Shows a read-only preview of one player card looked up by card id. Open activates the panel,
 * runs Init to fill the fixed captions in stringUIs, then SetCardTID builds the card under
 * go_CardParent and pushes its playerBase into the overall text, the batter or pitcher position
 * group, the stat bars and the detail values. playerCard is the state these steps share:
 * SetCardTID replaces it and ApplyPlayerStat reads it, so ApplyPlayerStat must run only after a
 * card with a non-null playerBase is set.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerPreviewUI : UIBase 
{
    [SerializeField] PopupFrameUI   uiFrame;
    /// <summary>
    /// Indexed caption slots; Init fills slots 3 to 7 and 12 to 37, while slots 8 to 11 are
    /// rewritten per role by ApplyPlayerStat.
    /// </summary>
    [SerializeField] Unit.UnitStringUI stringUIs;

    [SerializeField] Unit.UnitPlayerUI unit_Player;
    /// <summary>
    /// Parent for the spawned card; SetCardTID attaches each new card here and resets its local
    /// transform.
    /// </summary>
    [SerializeField] GameObject   go_CardParent;
    [SerializeField] Text text_Overall;
    [SerializeField] GameObject go_BatterPosition;
    [SerializeField] GameObject go_PitcherPosition;
    /// <summary>
    /// One text per fielding position; SetPositionStat picks the target with a switch on
    /// PlayerPosition.
    /// </summary>
    [SerializeField] Text text_C;
    [SerializeField] Text text_1B;
    [SerializeField] Text text_2B;
    [SerializeField] Text text_3B;
    [SerializeField] Text text_SS;
    [SerializeField] Text text_LF;
    [SerializeField] Text text_CF;
    [SerializeField] Text text_RF;
    [SerializeField] Text text_SP;
    [SerializeField] Text text_RP;
    [SerializeField] Text text_CP;

    /// <summary>
    /// Needs at least six bars, each carrying a ColorSetter: bars 0 to 3 show role-specific stats,
    /// bars 4 and 5 show defense and throw for every player.
    /// </summary>
    [SerializeField] BarGraph[] Slider_Stat;    //bar graph
    /// <summary>
    /// Needs at least twenty entries; entry i shows the detail stat whose PlayerDetailStat value is
    /// i.
    /// </summary>
    [SerializeField] Text[] text_DetailStatValue;   //detail stat value

    [SerializeField] BarGraph Slider_SkillLevel;    //skill level
    [SerializeField] BarGraph Slider_TraningPoint;    //training point

    /// <summary>
    /// Card instance owned by this panel; each SetCardTID call destroys it and creates a new one,
    /// so only one card is kept under go_CardParent.
    /// </summary>
    PlayerCard_Detail playerCard;   //선수 카드

    /// <summary>
    /// Sets only fixed captions and reads no card data, so it can run before any card exists.
    /// </summary>
    public override void Init()
    {
        base.Init();
        // uiFrame is optional; a missing frame is skipped instead of initialised.
        if (uiFrame != null)
        {
            uiFrame.Init();
        }

        //스탯 타이틀
        Unit.UnitStringUI.Set(stringUIs, 3, 920183);    //POSITION
        Unit.UnitStringUI.Set(stringUIs, 4, 920184);    //STATE
        Unit.UnitStringUI.Set(stringUIs, 5, 920189);    //SKILL LEVEL
        Unit.UnitStringUI.Set(stringUIs, 6, 920190);    //TRANING POINT

        Unit.UnitStringUI.Set(stringUIs, 7, 900090 );    //PLAYER DETAIL INFORMATION

        Unit.UnitStringUI.Set(stringUIs, 12, 900004);    //Contact
        Unit.UnitStringUI.Set(stringUIs, 13, 900005);    //Power
        Unit.UnitStringUI.Set(stringUIs, 14, 900010);    //BatterEye
        Unit.UnitStringUI.Set(stringUIs, 15, 900011);    //Sense
        Unit.UnitStringUI.Set(stringUIs, 16, 900012);    //Defense
        Unit.UnitStringUI.Set(stringUIs, 17, 900013);    //Throw

        Unit.UnitStringUI.Set(stringUIs, 18, 900014);    //Command
        Unit.UnitStringUI.Set(stringUIs, 19, 900015);    //BallPower
        Unit.UnitStringUI.Set(stringUIs, 20, 900016);    //Stamina

        //training stat
        Unit.UnitStringUI.Set(stringUIs, 21, 900017);   //BatterEye
        Unit.UnitStringUI.Set(stringUIs, 22, 900018);   //Contact
        Unit.UnitStringUI.Set(stringUIs, 23, 900019);   //Power
        Unit.UnitStringUI.Set(stringUIs, 24, 900020);   //Sense
        Unit.UnitStringUI.Set(stringUIs, 25, 900021);   //Power
        Unit.UnitStringUI.Set(stringUIs, 26, 900022);   //Stamina

        //tier text
        Unit.UnitStringUI.Set(stringUIs, 27, 900023);   //LV1
        Unit.UnitStringUI.Set(stringUIs, 28, 900024);   //LV2
        Unit.UnitStringUI.Set(stringUIs, 29, 900025);   //LV3
        Unit.UnitStringUI.Set(stringUIs, 30, 900026);   //LV4
        Unit.UnitStringUI.Set(stringUIs, 31, 900027);   //LV5

        //tier text
        Unit.UnitStringUI.Set(stringUIs, 32, 900028);   //M
        Unit.UnitStringUI.Set(stringUIs, 33, 900029);   //P

        Unit.UnitStringUI.Set(stringUIs, 34, 920187);   //ROSTER
        Unit.UnitStringUI.Set(stringUIs, 35, 920191);   //ENHANCE
        Unit.UnitStringUI.Set(stringUIs, 36, 920188);   //SELL
        Unit.UnitStringUI.Set(stringUIs, 37, 920185);   //LEGEND TEXT
    }
    /// <summary>
    /// Returns null when ActiveUI yields nothing, and in that case neither Init nor SetCardTID
    /// runs.
    /// </summary>
    public static PlayerPreviewUI Open(int cardTID)
    {
        //메뉴 호출
        PlayerPreviewUI ui = MainUI.ActiveUI<PlayerPreviewUI>(UI.PlayerPreviewUI, new UIResc("Common", "BoxUI", "PlayerPreviewUI"), 950, true, false);
        if (null != ui)
        {
            // Init runs first so the fixed captions are in place; it never writes slots 8 to 11,
            // so the role captions that ApplyPlayerStat sets later are not overwritten.
            ui.Init();
            ui.SetCardTID(cardTID);
        }
        return ui;
    }
    //set card 
    public void SetCardTID(int cardTID)
    { 
        bool isApplyAvatar = true;
        if (playerCard != null)
        {
            // Unity defers Destroy to the end of the frame, so the old and new cards may coexist
            // briefly.
            Destroy(playerCard.gameObject);
        }
        playerCard = Card.Utility.CreatePlayerCard_Detail(cardTID);
        // SetParent keeps the world transform by default, so scale and position are reset
        // afterward to fit the card into its slot.
        playerCard.transform.SetParent(go_CardParent.transform);
        playerCard.transform.localScale = Vector3.one;
        playerCard.transform.localPosition = Vector3.zero;

        // With no playerBase the new card is shown, but every stat widget keeps what the previous
        // call wrote, because nothing below runs.
        if (playerCard.playerBase == null)
        { 
            return; 
        }

        unit_Player.Apply(playerCard.playerBase);
        SetOverall(playerCard.playerBase.overall);

        UIUtil.SetActive(go_BatterPosition, !playerCard.playerBase.isPitcher);
        // isApplyAvatar is always true here, so the pitcher group is shown exactly when isPitcher
        // is true, the reverse of the batter group.
        UIUtil.SetActive(go_PitcherPosition, playerCard.playerBase.isPitcher == isApplyAvatar);

        //batter position
        if (!playerCard.playerBase.isPitcher)
        {
            //batter position
            SetPositionStat(PlayerPosition.C, playerCard.playerBase.GetPositionStat(PlayerPosition.C));
            SetPositionStat(PlayerPosition.FB, playerCard.playerBase.GetPositionStat(PlayerPosition.FB));
            SetPositionStat(PlayerPosition.SB, playerCard.playerBase.GetPositionStat(PlayerPosition.SB));
            SetPositionStat(PlayerPosition.TB, playerCard.playerBase.GetPositionStat(PlayerPosition.TB));
            SetPositionStat(PlayerPosition.SS, playerCard.playerBase.GetPositionStat(PlayerPosition.SS));
            SetPositionStat(PlayerPosition.LF, playerCard.playerBase.GetPositionStat(PlayerPosition.LF));
            SetPositionStat(PlayerPosition.CF, playerCard.playerBase.GetPositionStat(PlayerPosition.CF));
            SetPositionStat(PlayerPosition.RF, playerCard.playerBase.GetPositionStat(PlayerPosition.RF));
        }
        else
        {
            // Pitchers fill only SP, RP and CP; the batter position texts are not cleared, only
            // hidden by the group toggle above.
            SetPositionStat(PlayerPosition.SP, playerCard.playerBase.GetPositionStat(PlayerPosition.SP));
            SetPositionStat(PlayerPosition.RP, playerCard.playerBase.GetPositionStat(PlayerPosition.RP));
            SetPositionStat(PlayerPosition.CP, playerCard.playerBase.GetPositionStat(PlayerPosition.CP));
        }

        // Runs last, after playerBase is known to be non-null, because it reads playerCard
        // directly.
        ApplyPlayerStat();
    }

    //overall 적용
    public void SetOverall(int overall)
    { 
        // Shows the raw number with no formatting, for example 87 becomes "87".
        UIUtil.SetText(text_Overall, overall.ToString());
    }

    //Position별 stat 적용
    public void SetPositionStat(PlayerPosition position, int stat)
    {    
        // Zero or negative stats render as a dash: 0 shows "-", 72 shows "72".
        string sText = "-";
        if (0 < stat)
        {  
            sText = stat.ToString();
        }
        // Positions not listed in the switch change nothing.
        switch (position)
        {
            case PlayerPosition.C:
                UIUtil.SetText(text_C, sText);
                break;
            case PlayerPosition.FB:
                UIUtil.SetText(text_1B, sText);
                break;
            case PlayerPosition.SB:
                UIUtil.SetText(text_2B, sText);
                break;
            case PlayerPosition.TB:
                UIUtil.SetText(text_3B, sText);
                break;
            case PlayerPosition.SS:
                UIUtil.SetText(text_SS, sText);
                break;
            case PlayerPosition.LF:
                UIUtil.SetText(text_LF, sText);
                break;
            case PlayerPosition.CF:
                UIUtil.SetText(text_CF, sText);
                break;
            case PlayerPosition.RF:
                UIUtil.SetText(text_RF, sText);
                break;
            case PlayerPosition.SP:
                UIUtil.SetText(text_SP, sText);
                break;
            case PlayerPosition.RP:
                UIUtil.SetText(text_RP, sText);
                break;
            case PlayerPosition.CP:
                UIUtil.SetText(text_CP, sText);
                break;
        }
    }

    //검색된 선수의 정보 적용
    //--눈으로 보이는 내용을 적용
    public void ApplyPlayerStat()
    {
        //left box text(stat text) 
        //투수 라벨
        if (playerCard.playerBase.isPitcher)
        {
            // Init leaves slots 8 to 11 alone, so this branch and the batter branch decide those
            // captions each time a card is applied.
            Unit.UnitStringUI.Set(stringUIs, 8, 900006);    //Command
            Unit.UnitStringUI.Set(stringUIs, 9, 900007);    //BallPower
            Unit.UnitStringUI.Set(stringUIs, 10, 900008);   //Stamina
            Unit.UnitStringUI.Set(stringUIs, 11, 900009);   //Mental

            // Each of the first four bars must carry a ColorSetter or this call throws; pitchers
            // get Custom1, batters Custom0.
            Slider_Stat[0].GetComponent<ColorSetter>().SetColor(ColorSetter.State.Custom1);
            Slider_Stat[1].GetComponent<ColorSetter>().SetColor(ColorSetter.State.Custom1);
            Slider_Stat[2].GetComponent<ColorSetter>().SetColor(ColorSetter.State.Custom1);
            Slider_Stat[3].GetComponent<ColorSetter>().SetColor(ColorSetter.State.Custom1);

            // Every bar uses the range 0 to the global maxStatusLimit, so a stat equal to that
            // limit fills its bar.
            Slider_Stat[0].SetValue(0, Singleton<GameGlobal>.Inst.maxStatusLimit, playerCard.playerBase.GetStat(PlayerStat.P_Control));
            Slider_Stat[1].SetValue(0, Singleton<GameGlobal>.Inst.maxStatusLimit, playerCard.playerBase.GetStat(PlayerStat.P_BallPower));
            Slider_Stat[2].SetValue(0, Singleton<GameGlobal>.Inst.maxStatusLimit, playerCard.playerBase.GetStat(PlayerStat.P_Stamina));
            Slider_Stat[3].SetValue(0, Singleton<GameGlobal>.Inst.maxStatusLimit, playerCard.playerBase.GetStat(PlayerStat.P_Mental));

            // Bars 4 and 5 show defense and throw for both roles, so these two lines match the
            // batter branch.
            Slider_Stat[4].SetValue(0, Singleton<GameGlobal>.Inst.maxStatusLimit, playerCard.playerBase.GetStat(PlayerStat.D_Defense));
            Slider_Stat[5].SetValue(0, Singleton<GameGlobal>.Inst.maxStatusLimit, playerCard.playerBase.GetStat(PlayerStat.D_Throw));
        }
        else
        {
            Unit.UnitStringUI.Set(stringUIs, 8, 900000);    //Contact
            Unit.UnitStringUI.Set(stringUIs, 9, 900001);    //Power
            Unit.UnitStringUI.Set(stringUIs, 10, 900002);   //BatterEye
            Unit.UnitStringUI.Set(stringUIs, 11, 900003);   //Sense

            Slider_Stat[0].GetComponent<ColorSetter>().SetColor(ColorSetter.State.Custom0);
            Slider_Stat[1].GetComponent<ColorSetter>().SetColor(ColorSetter.State.Custom0);
            Slider_Stat[2].GetComponent<ColorSetter>().SetColor(ColorSetter.State.Custom0);
            Slider_Stat[3].GetComponent<ColorSetter>().SetColor(ColorSetter.State.Custom0);

            Slider_Stat[0].SetValue(0, Singleton<GameGlobal>.Inst.maxStatusLimit, playerCard.playerBase.GetStat(PlayerStat.B_Contact));
            Slider_Stat[1].SetValue(0, Singleton<GameGlobal>.Inst.maxStatusLimit, playerCard.playerBase.GetStat(PlayerStat.B_Power));
            Slider_Stat[2].SetValue(0, Singleton<GameGlobal>.Inst.maxStatusLimit, playerCard.playerBase.GetStat(PlayerStat.B_BattingEye));
            Slider_Stat[3].SetValue(0, Singleton<GameGlobal>.Inst.maxStatusLimit, playerCard.playerBase.GetStat(PlayerStat.R_Sense));

            Slider_Stat[4].SetValue(0, Singleton<GameGlobal>.Inst.maxStatusLimit, playerCard.playerBase.GetStat(PlayerStat.D_Defense));
            Slider_Stat[5].SetValue(0, Singleton<GameGlobal>.Inst.maxStatusLimit, playerCard.playerBase.GetStat(PlayerStat.D_Throw));
        }

        //text면 적용
        for (int i = 0; i < 20; i++)
        {
            // Casting i ties text entry i to the PlayerDetailStat member whose value is i, so
            // reordering that enum or the text array shifts every value.
            UIUtil.SetText(text_DetailStatValue[i], playerCard.playerBase.GetStat((PlayerDetailStat)i).ToString());                
        }
    }

    public void OnClickEmpty()
    {
        // Opens an OK-only message box with a fixed string id and changes no card state.
        MessageBoxUI.Open(MsgType.Ok, 900200);
    }
    public void OnClickClose()
    {
        // Only deactivates the panel; playerCard stays alive until the next SetCardTID replaces
        // it.
        SetActive(false);
    }
}
