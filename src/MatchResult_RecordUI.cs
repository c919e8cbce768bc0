/*
 * Builds the post-match record popup for one team, which has a text summary of notable plays plus
 * scrolling pitcher and batter tables whose columns come from two record-type lists. Apply
 * destroys old rows, resets both tables to page one, rebuilds the column lists (the batter list
 * grows with extra innings), writes the header cells, and then adds one row per pitcher and per
 * batter who has situation entries. Each row's colour alternates by its position among the
 * existing rows, and the page handlers switch every row between two column pages. Init must run
 * before Apply because it creates the lists that Apply fills.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using Lorrotix.UI;
using Match;
using Unit;
using Manage;
using Manage.Record;

public class MatchResult_RecordUI : UIBase {

    [SerializeField]
    PopupFrameUI uiFrame;
    [SerializeField]
    UnitStringUI stringUIs;
    [SerializeField]
    ToggleEx tg_Record;

    [SerializeField]
    Text text_MainRecord;

    [SerializeField]
    ScrollRect scroll_PitcherRecord;
    [SerializeField]
    ScrollRect scroll_BatterRecord;

    [SerializeField]
    GameObject go_PitcherPage1;
    [SerializeField]
    GameObject go_PitcherPage2;
    [SerializeField]
    GameObject go_BatterPage1;
    [SerializeField]
    GameObject go_BatterPage2;

    [SerializeField]
    UnitRecordUI unit_PitcherRecordName;

    [SerializeField]
    Text[] text_BatterRecordName;

    [SerializeField]
    MatchResult_RecordItemUI go_RecordItem;

    /// <summary>
    /// Column order for pitcher rows. Header cell i and each row's cell i are both driven by entry
    /// i, so reordering here changes headers and rows together.
    /// </summary>
    List<RecordType> listPitcherRecordType;
    /// <summary>
    /// Column order for batter rows. Its length depends on the final inning: 15 entries for nine or
    /// fewer innings, up to 18 for twelve.
    /// </summary>
    List<RecordType> listBatterRecordType;

    /// <summary>
    /// Keys for both column lists and for GetRecordName. Position and the Inning entries are batter
    /// columns, and the rest are batting or pitching totals.
    /// </summary>
    public enum RecordType
    {
        Position,
        Inning01,
        Inning02,
        Inning03,
        Inning04,
        Inning05,
        Inning06,
        Inning07,
        Inning08,
        Inning09,
        Inning10,
        Inning11,
        Inning12,
        AB,
        H,
        RBI,
        R,
        BA,
        WinLose,
        Game,
        Win,
        Lose,
        Save,
        Inning,
        OpponentBat,
        PitchCount,
        PHit,
        BSD,
        HRA,
        SO_K,
        RunsAllowed,
        ER,
        ERA,
    }

    #region virtual

    public override void Init()
    {
        base.Init();
        if (uiFrame != null)
        {
            uiFrame.Init();
        }
        // The lists are created here and set to null by Clear, so Apply needs an Init since the
        // last Clear, because the Make methods call Clear() on them.
        listPitcherRecordType = new List<RecordType>();
        listBatterRecordType = new List<RecordType>();

        UnitStringUI.Set(stringUIs, 0, 920107);
        UnitStringUI.Set(stringUIs, 1, 920108);
        UnitStringUI.Set(stringUIs, 2, 920109);

        // Slots 3 to 5 and 6 to 8 receive the same three string IDs, so two groups of labels show
        // matching text.
        UnitStringUI.Set(stringUIs, 3, 900088);
        UnitStringUI.Set(stringUIs, 4, 920110);
        UnitStringUI.Set(stringUIs, 5, 920111);

        UnitStringUI.Set(stringUIs, 6, 900088);
        UnitStringUI.Set(stringUIs, 7, 920110);
        UnitStringUI.Set(stringUIs, 8, 920111);
    }

    public override void Clear()
    {
        listPitcherRecordType = null;
        listBatterRecordType = null;

        base.Clear();
    }

    public override bool Shuts()
    {
        // A shut request goes through the same callback as the close button and is always reported
        // as handled.
        OnClickClose();
        return true;
    }

    public override void SetActive(bool value)
    {
        base.SetActive(value);
        if (value == true)
        {
            // Each time the popup is shown, the record toggle is switched back on, whatever state
            // it was left in.
            tg_Record.isOn = true;
        }
    }
    #endregion //virtual

    public System.Action onClickClose;
    public void OnClickClose()
    {
        // With no handler attached, the click does nothing; the owner decides how the popup
        // actually closes.
        if (onClickClose != null)
        {
            onClickClose();
        }
    }

    string GetRecordName(RecordType type)
    {
        // Every enum member has a case. Position, the innings, WinLose, PitchCount and RunsAllowed
        // use fixed strings, and the rest use the shared player-record names, so "-" appears only
        // for a value outside the enum.
        string returnString = "-";
        switch (type)
        {
            case RecordType.Position: returnString = Manage.Utility.GetString(900401); break;

            case RecordType.Inning01: returnString = Manage.Utility.GetString(900402); break;
            case RecordType.Inning02: returnString = Manage.Utility.GetString(900403); break;
            case RecordType.Inning03: returnString = Manage.Utility.GetString(900404); break;
            case RecordType.Inning04: returnString = Manage.Utility.GetString(900405); break;
            case RecordType.Inning05: returnString = Manage.Utility.GetString(900406); break;
            case RecordType.Inning06: returnString = Manage.Utility.GetString(900407); break;
            case RecordType.Inning07: returnString = Manage.Utility.GetString(900408); break;
            case RecordType.Inning08: returnString = Manage.Utility.GetString(900409); break;
            case RecordType.Inning09: returnString = Manage.Utility.GetString(900410); break;
            case RecordType.Inning10: returnString = Manage.Utility.GetString(900411); break;
            case RecordType.Inning11: returnString = Manage.Utility.GetString(900412); break;
            case RecordType.Inning12: returnString = Manage.Utility.GetString(900413); break;

            case RecordType.WinLose: returnString = Manage.Utility.GetString(900419); break;
            case RecordType.PitchCount: returnString = Manage.Utility.GetString(900426); break;
            case RecordType.RunsAllowed: returnString = Manage.Utility.GetString(900431); break;

            case RecordType.AB: returnString = Manage.Record.Utility.GetRecordName(UnitEnum.PlayerRecord.B_AB); break;
            case RecordType.H: returnString = Manage.Record.Utility.GetRecordName(UnitEnum.PlayerRecord.B_HIT); break;
            case RecordType.RBI: returnString = Manage.Record.Utility.GetRecordName(UnitEnum.PlayerRecord.B_RBI); break;
            case RecordType.R: returnString = Manage.Record.Utility.GetRecordName(UnitEnum.PlayerRecord.B_Runs); break;
            case RecordType.BA: returnString = Manage.Record.Utility.GetRecordName(UnitEnum.PlayerRecord.B_AVG); break;

            case RecordType.Game: returnString = Manage.Record.Utility.GetRecordName(UnitEnum.PlayerRecord.P_Game); break;
            case RecordType.Win: returnString = Manage.Record.Utility.GetRecordName(UnitEnum.PlayerRecord.P_Win); break;
            case RecordType.Lose: returnString = Manage.Record.Utility.GetRecordName(UnitEnum.PlayerRecord.P_Lose); break;
            case RecordType.Save: returnString = Manage.Record.Utility.GetRecordName(UnitEnum.PlayerRecord.P_Save); break;
            case RecordType.Inning: returnString = Manage.Record.Utility.GetRecordName(UnitEnum.PlayerRecord.P_Inning); break;
            case RecordType.OpponentBat: returnString = Manage.Record.Utility.GetRecordName(UnitEnum.PlayerRecord.P_OpponentBat); break;
            case RecordType.PHit: returnString = Manage.Record.Utility.GetRecordName(UnitEnum.PlayerRecord.P_PHit); break;
            case RecordType.BSD: returnString = Manage.Record.Utility.GetRecordName(UnitEnum.PlayerRecord.P_BSD); break;
            // Several column keys map to differently named PlayerRecord members, such as HRA to
            // P_PHomerun, SO_K to P_PStrikeOut and ER to P_PRuns.
            case RecordType.HRA: returnString = Manage.Record.Utility.GetRecordName(UnitEnum.PlayerRecord.P_PHomerun); break;
            case RecordType.SO_K: returnString = Manage.Record.Utility.GetRecordName(UnitEnum.PlayerRecord.P_PStrikeOut); break;
            case RecordType.ER: returnString = Manage.Record.Utility.GetRecordName(UnitEnum.PlayerRecord.P_PRuns); break;
            case RecordType.ERA: returnString = Manage.Record.Utility.GetRecordName(UnitEnum.PlayerRecord.P_ERA); break;
        }
        return returnString;
    }

    public static string GetRecordName(Match.GameSituationType type)
    {
        // Public and static, so it needs no instance. HIT and SO have names here even though
        // SetMainRecord does not request them, and any unlisted type gets "-".
        string returnString = "-";
        switch (type)
        {
            case Match.GameSituationType.HIT: returnString = Manage.Utility.GetString(900114); break; //HT
            case Match.GameSituationType.SO: returnString = Manage.Utility.GetString(900130); break; //SO
            case Match.GameSituationType.HR: returnString = Manage.Utility.GetString(900106); break; //HR
            case Match.GameSituationType.HIT_3B: returnString = Manage.Utility.GetString(900105); break; //3B
            case Match.GameSituationType.HIT_2B: returnString = Manage.Utility.GetString(900104); break; //2B
            case Match.GameSituationType.E: returnString = Manage.Utility.GetString(900368); break; //E
            case Match.GameSituationType.SB: returnString = Manage.Utility.GetString(900359); break; //스틸
            case Match.GameSituationType.PKO: returnString = Manage.Utility.GetString(900361); break; //견제
            case Match.GameSituationType.GDP: returnString = Manage.Utility.GetString(900365); break; //병살
        }
        return returnString;
    }

    public void SetMainRecord(bool bAway, Match.GameSituation gameSituation, TeamRecord teamRec)
    {
        // The summary is cleared first and then built by appending blocks in a fixed order (HR,
        // HIT_3B, HIT_2B, E, SB, PKO, GDP). A type with no entries for the side adds nothing.
        text_MainRecord.text = string.Empty;

        SetList(bAway, Match.GameSituationType.HR, gameSituation);
        SetList(bAway, Match.GameSituationType.HIT_3B, gameSituation);
        SetList(bAway, Match.GameSituationType.HIT_2B, gameSituation);
        SetList(bAway, Match.GameSituationType.E, gameSituation);
        SetList(bAway, Match.GameSituationType.SB, gameSituation);
        SetList(bAway, Match.GameSituationType.PKO, gameSituation);
        SetList(bAway, Match.GameSituationType.GDP, gameSituation);
    }

    void SetList(bool bAway, Match.GameSituationType type, Match.GameSituation situation)
    {
        // A null situation or an empty list adds nothing, so a heading appears only for types that
        // occurred for this side.
        if (situation == null)
            return;

        List<Match.GameSituationInfo> list = situation.GetListByType(type, bAway == true ? Match.InningType.AWAY : Match.InningType.HOME);
        if (1 > list.Count)
            return;

        // With two entries the output is "[name] ", a newline, entry one, " / ", entry two, then a
        // closing newline, so each type takes its own two-line block.
        text_MainRecord.text += string.Format("[{0}] ", GetRecordName(type));
        text_MainRecord.text += "\n";

        for (int i = 0; i < list.Count; ++i)
        {
            // Home runs use a format with a third argument, extraValue; the other types use a
            // two-argument format that holds only the player name and the inning.
            if (type == Match.GameSituationType.HR)
            {
                if (i != 0)
                {
                    text_MainRecord.text += " / ";
                }
                text_MainRecord.text += Manage.Utility.GetStringFormat(920139, Manage.Utility.GetPlayerNameText(list[i].cardTID), list[i].inning, list[i].extraValue);
            }
            else
            {
                if (i != 0)
                {
                    text_MainRecord.text += " / ";
                }
                text_MainRecord.text += Manage.Utility.GetStringFormat(920140, Manage.Utility.GetPlayerNameText(list[i].cardTID), list[i].inning);
            }
        }
        text_MainRecord.text += "\n";
    }

    void MakePitcherRecordTypeList()
    {
        // The pitcher column list is fixed at 15 entries and is rebuilt from scratch on every
        // Apply.
        listPitcherRecordType.Clear();
        listPitcherRecordType.Add(RecordType.WinLose);
        listPitcherRecordType.Add(RecordType.Game);
        listPitcherRecordType.Add(RecordType.Win);
        listPitcherRecordType.Add(RecordType.Lose);
        listPitcherRecordType.Add(RecordType.Save);
        listPitcherRecordType.Add(RecordType.Inning);
        listPitcherRecordType.Add(RecordType.OpponentBat);
        listPitcherRecordType.Add(RecordType.PitchCount);
        listPitcherRecordType.Add(RecordType.PHit);
        listPitcherRecordType.Add(RecordType.BSD);
        listPitcherRecordType.Add(RecordType.HRA);
        listPitcherRecordType.Add(RecordType.SO_K);
        listPitcherRecordType.Add(RecordType.RunsAllowed);
        listPitcherRecordType.Add(RecordType.ER);
        listPitcherRecordType.Add(RecordType.ERA);
    }
    void MakeBatterRecordTypeList(int inning)
    {
        // inning is the game's final inning. Innings 1 to 9 are always listed, and Inning10 to
        // Inning12 are added only when reached, so inning 11 gives columns for innings 1 through
        // 11, and any value above 12 still stops at 12.
        listBatterRecordType.Clear();
        listBatterRecordType.Add(RecordType.Position);
        listBatterRecordType.Add(RecordType.Inning01);
        listBatterRecordType.Add(RecordType.Inning02);
        listBatterRecordType.Add(RecordType.Inning03);
        listBatterRecordType.Add(RecordType.Inning04);
        listBatterRecordType.Add(RecordType.Inning05);
        listBatterRecordType.Add(RecordType.Inning06);
        listBatterRecordType.Add(RecordType.Inning07);
        listBatterRecordType.Add(RecordType.Inning08);
        listBatterRecordType.Add(RecordType.Inning09);
        if (10 <= inning) listBatterRecordType.Add(RecordType.Inning10);
        if (11 <= inning) listBatterRecordType.Add(RecordType.Inning11);
        if (12 <= inning) listBatterRecordType.Add(RecordType.Inning12);
        listBatterRecordType.Add(RecordType.AB);
        listBatterRecordType.Add(RecordType.H);
        listBatterRecordType.Add(RecordType.RBI);
        listBatterRecordType.Add(RecordType.R);
        listBatterRecordType.Add(RecordType.BA);
    }

    void ApplyRecordType()
    {
        //스탯 이름
        if (null != unit_PitcherRecordName)
        {
            // Each header cell names the column of the list that the rows show under it.
            for (int i = 0; i < unit_PitcherRecordName.records.Count; ++i)
            {
                // When there are more header cells than list entries, the extra cells are blanked.
                UIUtil.SetText(unit_PitcherRecordName.records[i].txtName, (i < listPitcherRecordType.Count) ? GetRecordName(listPitcherRecordType[i]) : string.Empty);
            }
        }

        // Blanking cells past the list end matters because the batter list shrinks after a normal
        // game that follows an extra-inning one, and stale names would otherwise remain.
        for (int i = 0; i < text_BatterRecordName.Length; ++i)
        {
            if (i < listBatterRecordType.Count)
            {
                UIUtil.SetText(text_BatterRecordName[i], GetRecordName(listBatterRecordType[i]));
            }
            else
            {
                UIUtil.SetText(text_BatterRecordName[i], string.Empty);
            }
        }
    }


    public void Apply(Match.GameResult gameResult, TeamRecord teamRec)
    {
        // Old rows are removed before the new ones are built, so each Apply shows only this
        // result.
        UIUtil.DestroyChildren(scroll_PitcherRecord.content);
        UIUtil.DestroyChildren(scroll_BatterRecord.content);

        SetPitcherPage(0);
        SetBatterPage(0);

        MakePitcherRecordTypeList();
        // The final inning is taken from the last game-situation entry and decides how many inning
        // columns the batter table gets.
        MakeBatterRecordTypeList(gameResult.gameSituation[gameResult.gameSituation.count - 1].inning);

        // Headers are written after both lists are rebuilt and before any row is added, so the
        // columns and headers share the same order.
        ApplyRecordType();

        //투수
        for (int i = 0; i < teamRec.pitcherRecords.Count; ++i)
        {
            // RecordMax stands for no decision when none of the checks below match.
            PitcherRecord.Type typeWL = PitcherRecord.Type.RecordMax;


            // The checks run in the order win, loss, save, hold, so a pitcher who matches more
            // than one gets the first. Win and save also require this team to be the winner, and
            // loss requires it to be the loser, but hold only needs a positive Hold count.
            if (gameResult.winUserID == teamRec.userID && gameResult.winPitcherTID == teamRec.pitcherRecords[i].cardTID)
            {//승
                typeWL = PitcherRecord.Type.Win;
            }
            else if (gameResult.loseUserID == teamRec.userID && gameResult.losePitcherTID == teamRec.pitcherRecords[i].cardTID)
            {//패
                typeWL = PitcherRecord.Type.Lose;
            }
            else if (gameResult.winUserID == teamRec.userID && gameResult.savePitcherTID == teamRec.pitcherRecords[i].cardTID)
            {//세
                typeWL = PitcherRecord.Type.Save;
            }
            else if (0 < teamRec.pitcherRecords[i].GetRecord(PitcherRecord.Type.Hold))
            {//홀드
                typeWL = PitcherRecord.Type.Hold;
            }
            AddPitcherRecord(typeWL, teamRec.pitcherRecords[i]);
        }

        //타자
        for (int i = 0; i < teamRec.batterRecords.Count; ++i)
        {
            // The side is chosen by reference equality with the away team record, and anything
            // else counts as home; the choice is the same for every batter.
            Match.InningType type = (gameResult.awayTeamRecord == teamRec) ? Match.InningType.AWAY : Match.InningType.HOME;
            AddBatterRecord(gameResult.gameSituation, teamRec.batterRecords[i], type);
        }
    }

    //투수 로우 생성
    public void AddPitcherRecord(PitcherRecord.Type resultWL, PitcherRecord record)
    {
        // Parity uses the child count before this row is parented, so the first row gets Custom0,
        // the second Custom1, and so on.
        MatchResult_RecordItemUI unit = GameObject.Instantiate(go_RecordItem) as MatchResult_RecordItemUI;
        if (scroll_PitcherRecord.content.childCount % 2 == 0)
        {
            ColorSetter.SetColor(unit.gameObject, ColorSetter.State.Custom0);
        }
        else
        {
            ColorSetter.SetColor(unit.gameObject, ColorSetter.State.Custom1);
        }
        UIUtil.SetActive(unit, true);
        // The scale is reset after reparenting so the row keeps unit scale under the content
        // transform.
        unit.transform.SetParent(scroll_PitcherRecord.content);
        unit.transform.localScale = Vector3.one;
        // Every pitcher in the team record gets a row, whether or not they have situation entries.
        unit.SetPitcherRecord(listPitcherRecordType, record.cardTID, resultWL, record);
    }

    //타자 로우 생성
    public void AddBatterRecord(Match.GameSituation situation, BatterRecord record, Match.InningType inningType)
    {
        // Batters with no situation entries for this side get no row. Because they are skipped
        // before instantiation, the colour alternation has no gaps.
        List<GameSituationInfo> list = situation.GetListByCardTID(record.cardTID, inningType);
        if (0 == list.Count)
        {
            return;
        }

        MatchResult_RecordItemUI unit = GameObject.Instantiate(go_RecordItem) as MatchResult_RecordItemUI;
        if (scroll_BatterRecord.content.childCount % 2 == 0)
        {
            ColorSetter.SetColor(unit.gameObject, ColorSetter.State.Custom0);
        }
        else
        {
            ColorSetter.SetColor(unit.gameObject, ColorSetter.State.Custom1);
        }
        UIUtil.SetActive(unit, true);
        unit.transform.SetParent(scroll_BatterRecord.content);
        unit.transform.localScale = Vector3.one;

        unit.SetBatterRecord(listBatterRecordType, record.cardTID, list, record);
    }

    //p1 = 0, p2 = 1
    public void SetPitcherPage(int index)
    {
        // Index 0 shows page one and 1 shows page two; any other value hides both. Every existing
        // row receives the same index and must carry a MatchResult_RecordItemUI.
        UIUtil.SetActive(go_PitcherPage1, index == 0);
        UIUtil.SetActive(go_PitcherPage2, index == 1);

        for (int i = 0; i < scroll_PitcherRecord.content.childCount; ++i)
        {
            scroll_PitcherRecord.content.GetChild(i).GetComponent<MatchResult_RecordItemUI>().SetPage(index);
        }
    }
    //p1 = 0, p2 = 1
    public void SetBatterPage(int index)
    {
        // Works the same way as the pitcher version, but for the batter page objects and batter
        // rows.
        UIUtil.SetActive(go_BatterPage1, index == 0);
        UIUtil.SetActive(go_BatterPage2, index == 1);

        for (int i = 0; i < scroll_BatterRecord.content.childCount; ++i)
        {
            scroll_BatterRecord.content.GetChild(i).GetComponent<MatchResult_RecordItemUI>().SetPage(index);
        }
    }

    public void OnClickPitcherRecordNextPage()
    {
        AppSound.PlayUISound(UIEffectSound.Ok);
        // The next page is chosen from which page object is active: when page one is active it
        // moves to page two, and otherwise it returns to page one, so repeated clicks cycle
        // between the two.
        if (go_PitcherPage1.activeSelf == true)
        {
            SetPitcherPage(1);
        }
        else
        {
            SetPitcherPage(0);
        }
    }

    public void OnClickBatterRecordNextPage()
    {
        AppSound.PlayUISound(UIEffectSound.Ok);
        // Works the same way as the pitcher handler, using the batter page object to decide the
        // next page.
        if (go_BatterPage1.activeSelf == true)
        {
            SetBatterPage(1);
        }
        else
        {
            SetBatterPage(0);
        }
    }
}
