/*
 * Shows a championship's roster limits in up to three fixed slots (average OVR, card OVR, card
 * kind) and fills one tooltip with the limits' texts. Apply is the entry point. When it is given a
 * roster, it asks Championship.Utility for a pass/fail verdict per limit type and for the roster's
 * own values. ApplyLimits then writes each slot's name, colour and description, and ApplyToolTip
 * joins the tooltip strings of the limits that are set. Init prepares the tooltip child before
 * use.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Lorrotix.UI;

public class ChampionshipMyClubLimitUI : UIBase
{
    /// <summary>
    /// One limit slot in the inspector: a colour group for the pass/fail tint, a name label and a
    /// description label.
    /// </summary>
    [System.Serializable]
    public class LimitUI
    {
        public Lorrotix.UI.UIColorGroup ui_ColorGroup;

        public Toggle  toggle_state;

        public Lorrotix.UI.UILabel label_Name;

        public Lorrotix.UI.UILabel label_Desc;

        /// <summary>
        /// These names map pass/fail wording onto the colour group's custom states, so the colours
        /// themselves come from how each group is set up.
        /// </summary>
        public static Lorrotix.UI.ColorUnit.State NORMAL{ get { return Lorrotix.UI.ColorUnit.State.Normal; } }
        public static Lorrotix.UI.ColorUnit.State NONE  { get { return Lorrotix.UI.ColorUnit.State.Custom0; } }
        public static Lorrotix.UI.ColorUnit.State PASS  { get { return Lorrotix.UI.ColorUnit.State.Custom1; } }
        public static Lorrotix.UI.ColorUnit.State FAIL  { get { return Lorrotix.UI.ColorUnit.State.Custom2; } }

        /// <summary>
        /// Limit ID 0, or an ID with no table row, shows the empty text. Any other ID shows the
        /// row's name. Both paths reset the colour to NORMAL, which clears a PASS or FAIL tint from
        /// an earlier Apply.
        /// </summary>
        public void Apply(Championship.Limit.Type limitType, int limitID)
        {
            if (limitID == 0)
            {
                SetEmpty(limitType);
                return;
            }

            ChampionshipLineupConditionData data = ChampionshipLineupConditionTBL.GetData(limitID);
            if (data == null)
            {
                SetEmpty(limitType);
                return;
            }

            SetColor(NORMAL);
            UIUtil.SetText(label_Name, data.nameID);
        }

        void SetEmpty(Championship.Limit.Type limitType)
        {
            // Two lines: the limit type's name, then a fixed localized string.
            UIUtil.SetText(label_Name, string.Format("{0}\n{1}", Championship.Utility.GetTypeName(limitType), Manage.Utility.GetString(951002)));
            SetColor(NORMAL);
        }

        public void SetColor( Lorrotix.UI.ColorUnit.State state )
        {
            // A slot without a colour group still gets its texts; only the tint is skipped.
            if( null == ui_ColorGroup ){ return; }
            ui_ColorGroup.Set( state );
        }

        public void SetDesc(bool bResult, string desc)
        {
            UIUtil.SetText(label_Desc, desc);
        }
    }

    [SerializeField]
    LimitUI[] ui_LimitUI;

    [SerializeField]
    ToolTipUI ui_ToolTip;

    public override void Init()
    {
        base.Init();

        if( null != ui_ToolTip ){
            ui_ToolTip.Init();
        }
    }

    public void Apply(Championship.Limit limits, Roster teamRoster = null)
    {
        // Whether a roster is passed decides both steps below. Without one, limitResult and data
        // stay null, so slots show names only, with no tint or description.
        bool bIsNotHumanCheck = (null != teamRoster) ? true : false;
        Dictionary<Championship.Limit.Type, bool> limitResult = null;

        if (bIsNotHumanCheck == true)
        {
            Championship.Utility.JudgeMyClubLimit(teamRoster, limits, out limitResult);
        }

        Championship.LimitUserData data = null;

        if (null != teamRoster)
        {
            data = Championship.Utility.GetLimitUserData(limits, teamRoster);
        }

        ApplyLimits(limits, limitResult, data);
        ApplyToolTip(limits, limitResult);
    }

    void ApplyLimits(Championship.Limit limits, Dictionary<Championship.Limit.Type, bool> limitRes, Championship.LimitUserData data)
    {
        if(ui_LimitUI == null)
        {
            return;
        }

        int limitID = 0;

        // Slot index is fixed per type: 0 is average OVR, 1 is card OVR, 2 is card kind. Missing
        // array entries or null slots are skipped.
        if (1 <= ui_LimitUI.Length && ui_LimitUI[0] != null)
        {
            if (null != limits)
            {
                limits.TryGetValue(Championship.Limit.Type.Roster_AvgOvr, out limitID);
            }
            ui_LimitUI[0].Apply(Championship.Limit.Type.Roster_AvgOvr, limitID);

            if (null != data)
            {
                // The slot is tinted only when verdicts exist and this type has a limit. Otherwise
                // the roster's average OVR is still shown, untinted.
                if (null != limitRes && 0 < limitID)
                {
                    // The dictionary indexer throws KeyNotFoundException if the verdicts hold no
                    // entry for this type.
                    bool reulst = limitRes[Championship.Limit.Type.Roster_AvgOvr];

                    ui_LimitUI[0].SetColor(reulst ? LimitUI.PASS : LimitUI.FAIL);
                    ui_LimitUI[0].SetDesc(reulst, Manage.Utility.GetStringFormat(951151, data.avgOVR));
                }
                else
                {
                    ui_LimitUI[0].SetDesc(true, Manage.Utility.GetStringFormat(951151, data.avgOVR));
                }
            }            
        }

        if (2 <= ui_LimitUI.Length && ui_LimitUI[1] != null)
        {
            if (null != limits)
            {
                limits.TryGetValue(Championship.Limit.Type.Roster_CardOvr, out limitID);
            }
            ui_LimitUI[1].Apply(Championship.Limit.Type.Roster_CardOvr, limitID);

            if (null != data)
            {
                // Defaults to true, so an unset limit is described as passing.
                bool result = true;

                if (null != limitRes && 0 < limitID)
                {
                    result = limitRes[Championship.Limit.Type.Roster_CardOvr];

                    ui_LimitUI[1].SetColor(result ? LimitUI.PASS : LimitUI.FAIL);
                }

                // Equal bounds use the single-value format. For example, min 80 and max 80 gives
                // 951167 with the valid count and 80, while 70 to 90 gives 951152 with the valid
                // count, 70 and 90.
                if(data.minlimitOVR == data.maxlimitOVR)
                    ui_LimitUI[1].SetDesc(result, Manage.Utility.GetStringFormat(951167, data.validOVR, data.minlimitOVR));
                else
                    ui_LimitUI[1].SetDesc(result, Manage.Utility.GetStringFormat(951152, data.validOVR, data.minlimitOVR, data.maxlimitOVR));
            }            
        }

        if (3 <= ui_LimitUI.Length && ui_LimitUI[2] != null)
        {
            if (null != limits)
            {
                limits.TryGetValue(Championship.Limit.Type.Roster_CardKind, out limitID);
            }
            ui_LimitUI[2].Apply(Championship.Limit.Type.Roster_CardKind, limitID);

            if (null != data)
            {
                bool result = true;

                if (null != limitRes && 0 < limitID)
                {
                    result = limitRes[Championship.Limit.Type.Roster_CardKind];

                    ui_LimitUI[2].SetColor(result ? LimitUI.PASS : LimitUI.FAIL);
                }

                // Same single-value versus range choice as the card OVR slot, applied to card
                // kinds.
                if (data.minlimitKind == data.maxlimitKind)
                    ui_LimitUI[2].SetDesc(result, Manage.Utility.GetStringFormat(951167, data.validKind, data.minlimitKind));
                else
                    ui_LimitUI[2].SetDesc(result, Manage.Utility.GetStringFormat(951152, data.validKind, data.minlimitKind, data.maxlimitKind));
            }
        }        
    }

    void ApplyToolTip(Championship.Limit limits, Dictionary<Championship.Limit.Type, bool> limitRes)
    {
        if( null == ui_ToolTip ){ return; }

        ChampionshipLineupConditionData data  = null;

        List<string> toolTips = new List<string>();

        int id = 0;
        if (null != limits)
        {
            limits.TryGetValue(Championship.Limit.Type.Roster_AvgOvr, out id);
        }
        // Only positive IDs that have a table row add text, in the fixed order average OVR, card
        // OVR, card kind.
        if (0 < id)
        {
            data = ChampionshipLineupConditionTBL.GetData(id);
        }
        if (null != data)
        {
            toolTips.Add(Manage.Utility.GetString(data.toolTipID));
        }

        // Resetting data and id keeps the previous limit's row from being added again when this
        // type has no limit.
        data = null;
        id = 0;
        if (null != limits)
        {
            limits.TryGetValue(Championship.Limit.Type.Roster_CardOvr, out id);
        }
        if (0 < id)
        {
            data = ChampionshipLineupConditionTBL.GetData(id);
        }

        if (null != data)
        {
            toolTips.Add(Manage.Utility.GetString(data.toolTipID));
        }

        data = null;
        id = 0;
        if (null != limits)
        {
            limits.TryGetValue(Championship.Limit.Type.Roster_CardKind, out id);
        }
        if (0 < id)
        {
            data = ChampionshipLineupConditionTBL.GetData(id);
        }

        if (null != data)
        {
            toolTips.Add(Manage.Utility.GetString(data.toolTipID));
        }

        // The format key is offset by the number of collected texts: 0 gives 951044, 3 gives
        // 951047. Unfilled arguments are passed as null. For example, two texts pick 951046 with
        // tips[0], tips[1] and null.
        ui_ToolTip.SetString( Manage.Utility.GetStringFormat( 951044 + toolTips.Count,
            0 >= toolTips.Count ? null : toolTips[ 0 ],
            1 >= toolTips.Count ? null : toolTips[ 1 ],
            2 >= toolTips.Count ? null : toolTips[ 2 ] ) );
    }
}
