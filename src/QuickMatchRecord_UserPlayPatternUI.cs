/*
 * Shows the user's quick-match play pattern for the selected mode. It has a table of pitcher or
 * batter record values, hit-direction percentages, and a nine-cell hot/cold ratio grid that can be
 * split by opposing hand. State is held in tabNum (0 for pitcher, any other value for batter),
 * selectMode and typeVS; each control handler changes one of these and calls Apply, which redraws
 * all three sections. Init must run before Apply because it builds the record-type lists. Showing
 * the panel resets it to tab 0, lets the owner refill the dropdown through onSetDropDownOption,
 * and then applies.
 */
using Manage.Record;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class QuickMatchRecord_UserPlayPatternUI : UIBase
{
    [SerializeField] private Toggle tg_Tab0;
    /// <summary>
    /// txtRecordType and txtRecordValues are indexed together, so txtRecordValues needs at least as
    /// many entries as txtRecordType.
    /// </summary>
    [SerializeField] private Text[] txtRecordType;
    [SerializeField] private Text[] txtRecordValues;
    [SerializeField] private Text[] txtDirectionHitBall;
    [SerializeField] private Text[] txtHotColdRatio;
    [SerializeField] private Text txtVS;
    
    /// <summary>
    /// These set the row order for each tab: the batter list has 15 entries and the pitcher list
    /// has 17.
    /// </summary>
    private List<UnitEnum.PlayerRecord> listBatterRecType;
    private List<UnitEnum.PlayerRecord> listPitcherRecType;
    [HideInInspector] public int tabNum;
    /// <summary>
    /// Cast to int to index the manager's per-mode record arrays, and passed as-is to the ratio
    /// queries.
    /// </summary>
    private QuickMatchMode selectMode = QuickMatchMode.VS_AI;
    private int typeVS = 0; // 0 Total 1 LeftHand 2 RightHand
    public System.Action onSetDropDownOption = null;

    #region Property
    private QuickMatchManager quickMatchMgr => Singleton<QuickMatchManager>.Inst;
    #endregion

    #region Interface
    public override void Init()
    {
        base.Init();
        listBatterRecType = new List<UnitEnum.PlayerRecord>();
        listPitcherRecType = new List<UnitEnum.PlayerRecord>();
        SetRecType();
    }

    public override void Clear()
    {
        base.Clear();
    }

    public override void SetActive(bool value)
    {
        base.SetActive(value);

        if (value)
        {
            // Every time the panel is shown it returns to the first tab, so an earlier batter view
            // is not kept.
            tabNum = 0;
            tg_Tab0.isOn = true;

            if (null != this.onSetDropDownOption)
            {
                onSetDropDownOption();
            }

            Apply();
        }
    }

    void SetRecType()
    {
        listBatterRecType.Add(UnitEnum.PlayerRecord.B_AVG);
        listBatterRecType.Add(UnitEnum.PlayerRecord.B_Game);
        listBatterRecType.Add(UnitEnum.PlayerRecord.B_AB);
        listBatterRecType.Add(UnitEnum.PlayerRecord.B_Runs);
        listBatterRecType.Add(UnitEnum.PlayerRecord.B_Hit1);
        listBatterRecType.Add(UnitEnum.PlayerRecord.B_Hit2);
        listBatterRecType.Add(UnitEnum.PlayerRecord.B_Hit3);
        listBatterRecType.Add(UnitEnum.PlayerRecord.B_Homerun);
        listBatterRecType.Add(UnitEnum.PlayerRecord.B_RBI);
        listBatterRecType.Add(UnitEnum.PlayerRecord.B_SB);
        listBatterRecType.Add(UnitEnum.PlayerRecord.B_Balls);
        listBatterRecType.Add(UnitEnum.PlayerRecord.B_StrikeOut);
        listBatterRecType.Add(UnitEnum.PlayerRecord.B_OBP);
        listBatterRecType.Add(UnitEnum.PlayerRecord.B_SLG);
        listBatterRecType.Add(UnitEnum.PlayerRecord.B_OPS);
        listPitcherRecType.Add(UnitEnum.PlayerRecord.P_ERA);
        listPitcherRecType.Add(UnitEnum.PlayerRecord.P_Game);
        listPitcherRecType.Add(UnitEnum.PlayerRecord.P_Win);
        listPitcherRecType.Add(UnitEnum.PlayerRecord.P_Lose);
        listPitcherRecType.Add(UnitEnum.PlayerRecord.P_Save);
        listPitcherRecType.Add(UnitEnum.PlayerRecord.P_Hold);
        listPitcherRecType.Add(UnitEnum.PlayerRecord.P_WinRate);
        listPitcherRecType.Add(UnitEnum.PlayerRecord.P_PHit);
        listPitcherRecType.Add(UnitEnum.PlayerRecord.P_PHomerun);
        listPitcherRecType.Add(UnitEnum.PlayerRecord.P_Balls);
        listPitcherRecType.Add(UnitEnum.PlayerRecord.P_BallD);
        listPitcherRecType.Add(UnitEnum.PlayerRecord.P_PStrikeOut);
        listPitcherRecType.Add(UnitEnum.PlayerRecord.P_PRuns);
        listPitcherRecType.Add(UnitEnum.PlayerRecord.P_WHIP);
        listPitcherRecType.Add(UnitEnum.PlayerRecord.P_Kp9);
        listPitcherRecType.Add(UnitEnum.PlayerRecord.P_BBp9);
        listPitcherRecType.Add(UnitEnum.PlayerRecord.P_BBpK);
    }

    public void Apply()
    {
        // Tab 0 is the pitcher view, and any other value shows batter records. The direction and
        // hot/cold sections receive the same tabNum == 0 flag.
        if (tabNum == 0)
            ApplyPitcherRecord();
        else
            ApplyBatterRecord();

        ApplyDirectionHitBall();
        ApplyHotColdRatio();
    }

    void ApplyBatterRecord()
    {
        for (int i = 0; i < txtRecordType.Length; i++)
        {
            // Text slots beyond the list length are blanked. For example, with 17 slots, the
            // batter tab blanks the last two.
            if (listBatterRecType.Count <= i)
            {
                UIUtil.SetText(txtRecordType[i], string.Empty);
                UIUtil.SetText(txtRecordValues[i], string.Empty);
            }
            else
            {
                UIUtil.SetText(txtRecordType[i], Utility.GetRecordName(listBatterRecType[i]));
                UIUtil.SetText(txtRecordValues[i], Utility.GetRecordValueString(listBatterRecType[i], quickMatchMgr.userBatterRecord[(int)selectMode]));
            }
        }
    }

    void ApplyPitcherRecord()
    {
        for (int i = 0; i < txtRecordType.Length; i++)
        {
            if (listPitcherRecType.Count <= i)
            {
                UIUtil.SetText(txtRecordType[i], string.Empty);
                UIUtil.SetText(txtRecordValues[i], string.Empty);
            }
            else
            {
                UIUtil.SetText(txtRecordType[i], Utility.GetRecordName(listPitcherRecType[i]));
                UIUtil.SetText(txtRecordValues[i], Utility.GetRecordValueString(listPitcherRecType[i], quickMatchMgr.userPitcherRecord[(int)selectMode]));
            }
        }
    }

    void ApplyDirectionHitBall()
    {
        for (int i = 0; i < 3; i++)           // 0 Left 1 Center 2 Right
        {
            // The ratio is shown as a percentage with two decimals, so 0.1234 is displayed as
            // 12.34%.
            float hitBallRatio = quickMatchMgr.GetDirectionHitBall(selectMode, tabNum == 0, i);
            UIUtil.SetText(txtDirectionHitBall[i], hitBallRatio.ToString("0.00%"));
        }
    }

    void ApplyHotColdRatio()
    {
        // The header uses one string for totals. For hand splits, the string depends on both the
        // hand and the tab, giving five possible headers.
        int type = 920166;
        if (typeVS == 1) type = (tabNum == 0) ? 920169 : 920167;
        if (typeVS == 2) type = (tabNum == 0) ? 920170 : 920168;
        UIUtil.SetText(txtVS, AppString.GetString(type));

        // A new nine-element buffer is passed by ref for the manager to fill. The total overload
        // is used for typeVS 0, and the hand overload receives true for typeVS 1 and false for
        // typeVS 2.
        float[] hotColdRatio = new float[9];
        if (typeVS == 0)
        {
            quickMatchMgr.GetHotColdRatio(selectMode, tabNum == 0, ref hotColdRatio);
        }
        else
        {
            quickMatchMgr.GetHotColdRatio(selectMode, tabNum == 0, (typeVS == 1), ref hotColdRatio);
        }
        for (int i = 0; i < hotColdRatio.Length; i++)
        {
            // Cells beyond the text array are skipped, so having fewer than nine texts is
            // tolerated. Values show three decimals, e.g. 0.25 is displayed as 0.250.
            if (i < txtHotColdRatio.Length)
            {
                UIUtil.SetText(txtHotColdRatio[i], hotColdRatio[i].ToString("0.000"));
            }
        }
    }
    #endregion

    //=============================================================
    // Control
    //=============================================================
    #region Control

    public void OnSelectTab(int value)
    {
        this.tabNum = value;

        Apply();
    }

    public void OnSelectMode(int index)
    {
        // index is cast straight to QuickMatchMode, so the dropdown order must match the enum
        // values.
        this.selectMode = (QuickMatchMode)index;

        Apply();
    }

    public void OnPrevVS()
    {
        // typeVS cycles backward through 0, 1 and 2, wrapping from 0 to 2.
        this.typeVS--;

        if (this.typeVS < 0)
            this.typeVS = 2;

        Apply();
    }

    public void OnNextVS()
    {
        // Cycles forward, wrapping from 2 back to 0.
        this.typeVS++;

        if (2 < this.typeVS)
            this.typeVS = 0;

        Apply();
    }
    #endregion

}
