/*
 * Shows a roster's team emblem, overall rating and ten stat bars. Apply passes the roster to Calc,
 * which averages batting and running stats over the main-roster batters and pitching stats over
 * the main-roster pitchers. Defense, throwing and overall are averaged over both groups together.
 * Each GraphItemUI row then shows one value on a slider with a fixed 40 to 100 range, next to the
 * number and the stat's name.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using Lorrotix.UI;

public class ChampionshipSystemTeamGraphUI : UIBase
{
    /// <summary>
    /// Serializable so that each row's slider and labels can be assigned in the Inspector; there is
    /// one instance per stat.
    /// </summary>
    [System.Serializable]
    public class GraphItemUI
    {
        public Slider           slider_Graph;
        public Lorrotix.UI.UILabel  label_Value;
        public Lorrotix.UI.UILabel  label_Name;

        public void Apply(PlayerStat statType, int value)
        {
            if (null != slider_Graph) {
                // Unity's Slider clamps its value to this range, so a stat below 40 or above 100
                // pins the bar at one end while the label still prints the real number.
                slider_Graph.minValue = 40.0f;
                slider_Graph.maxValue = 100.0f;
                slider_Graph.value    = value;
            }

            UIUtil.SetText(label_Value, value.ToString());
            UIUtil.SetText(label_Name, Manage.Utility.GetStatName(statType) );
        }
    }


    [SerializeField] private Unit.UnitTeamUI        unit_TeamUI;
    [SerializeField] private Lorrotix.UI.UILabel        label_Ovr;
    [SerializeField] private GraphItemUI            ui_BContact;
    [SerializeField] private GraphItemUI            ui_BPower;
    [SerializeField] private GraphItemUI            ui_BBatEye;
    [SerializeField] private GraphItemUI            ui_RSense;
    [SerializeField] private GraphItemUI            ui_DDefense;
    [SerializeField] private GraphItemUI            ui_DThrow;
    [SerializeField] private GraphItemUI            ui_PControl;
    [SerializeField] private GraphItemUI            ui_PPower;
    [SerializeField] private GraphItemUI            ui_PStamina;
    [SerializeField] private GraphItemUI            ui_PMental;

    public  void Apply(Roster teamRoster, int teamTID)
    {
        // A null roster leaves the emblem, the bars and the overall label as they were.
        if (null == teamRoster) {
            return;
        }

        if (null != unit_TeamUI) {
            unit_TeamUI.Apply(teamTID);
        }

        int ovr = 0;
        // resultArray holds averages in a fixed order: 0 contact, 1 power, 2 batting eye, 3 sense,
        // 4 defense, 5 throw, 6 control, 7 ball power, 8 stamina, 9 mental.
        int[] resultArray = Calc( teamRoster, out ovr );
        if (null == resultArray) {
            return;
        }

        // Each row is optional; a missing row is skipped without affecting the others.
        if (null != ui_BContact)    { ui_BContact.Apply( PlayerStat.B_Contact, resultArray[ 0] ); }
        if (null != ui_BPower)      { ui_BPower.Apply( PlayerStat.B_Power, resultArray[ 1] ); }
        if (null != ui_BBatEye)     { ui_BBatEye.Apply( PlayerStat.B_BattingEye, resultArray[ 2] ); }
        if (null != ui_RSense)      { ui_RSense.Apply( PlayerStat.R_Sense, resultArray[ 3] ); }
        if (null != ui_DDefense)    { ui_DDefense.Apply( PlayerStat.D_Defense, resultArray[ 4] ); }
        if (null != ui_DThrow)      { ui_DThrow.Apply( PlayerStat.D_Throw, resultArray[ 5] ); }
        if (null != ui_PControl)    { ui_PControl.Apply( PlayerStat.P_Control, resultArray[ 6] ); }
        if (null != ui_PPower)      { ui_PPower.Apply( PlayerStat.P_BallPower, resultArray[ 7] ); }
        if (null != ui_PStamina)    { ui_PStamina.Apply( PlayerStat.P_Stamina, resultArray[ 8] ); }
        if (null != ui_PMental)     { ui_PMental.Apply( PlayerStat.P_Mental, resultArray[ 9] ); }

        if (null != label_Ovr) {
            UIUtil.SetText(label_Ovr, ovr.ToString());
        }
    }

    /// <summary>
    /// Sums each stat over the main-roster batters and pitchers, then averages it with
    /// Manage.Utility.RoundToInt. For example, three batters with contact 70, 75 and 80 give 225 /
    /// 3 = 75 at index 0.
    /// </summary>
    private int[] Calc(Roster teamRoster, out int ovr)
    {
        ovr = 0;

        if (null == teamRoster) {
            return null;
        }

        int[] pArray = new int[10];

        List<PlayerBase> mainBatters = teamRoster.GetMainRosterBatters();
        if (mainBatters != null)
        {
            for (int i = 0; i < mainBatters.Count; ++i)
            {
                pArray[0]   += mainBatters[i].GetStat(PlayerStat.B_Contact);
                pArray[1]   += mainBatters[i].GetStat(PlayerStat.B_Power);
                pArray[2]   += mainBatters[i].GetStat(PlayerStat.B_BattingEye);
                pArray[3]   += mainBatters[i].GetStat(PlayerStat.R_Sense);
                pArray[4]   += mainBatters[i].GetStat(PlayerStat.D_Defense);
                // Defense and throw are summed here but not divided in this block; pitchers add to
                // them below before one shared average.
                pArray[5]   += mainBatters[i].GetStat(PlayerStat.D_Throw);

                ovr += mainBatters[i].overall;
            }

            pArray[0] = Manage.Utility.RoundToInt( (float)pArray[0] / (float)mainBatters.Count );
            pArray[1] = Manage.Utility.RoundToInt( (float)pArray[1] / (float)mainBatters.Count );
            pArray[2] = Manage.Utility.RoundToInt( (float)pArray[2] / (float)mainBatters.Count );
            pArray[3] = Manage.Utility.RoundToInt( (float)pArray[3] / (float)mainBatters.Count );
        }

        List<PlayerBase> mainPitchers = teamRoster.GetMainRosterPitchers();
        if (mainPitchers != null)
        {
            for (int i = 0; i < mainPitchers.Count; ++i)
            {
                pArray[6]   += mainPitchers[i].GetStat(PlayerStat.P_Control);
                pArray[7]   += mainPitchers[i].GetStat(PlayerStat.P_BallPower);
                pArray[8]   += mainPitchers[i].GetStat(PlayerStat.P_Stamina);
                pArray[9]   += mainPitchers[i].GetStat(PlayerStat.P_Mental);
                // Pitchers add their defense and throw to the same totals that the batters fed.
                pArray[4]   += mainPitchers[i].GetStat(PlayerStat.D_Defense);
                pArray[5]   += mainPitchers[i].GetStat(PlayerStat.D_Throw);
                    
                ovr += mainPitchers[i].overall;
            }

            pArray[6] = Manage.Utility.RoundToInt( (float)pArray[6] / (float)mainPitchers.Count );
            pArray[7] = Manage.Utility.RoundToInt( (float)pArray[7] / (float)mainPitchers.Count );
            pArray[8] = Manage.Utility.RoundToInt( (float)pArray[8] / (float)mainPitchers.Count );
            pArray[9] = Manage.Utility.RoundToInt( (float)pArray[9] / (float)mainPitchers.Count );
        }

        // Defense, throw and overall are divided by the combined count: with 9 batters and 5
        // pitchers, the sums over 14 players are divided by 14.
        pArray[4] = Manage.Utility.RoundToInt( (float)pArray[4] / (float)(mainPitchers.Count + mainBatters.Count) );
        pArray[5] = Manage.Utility.RoundToInt( (float)pArray[5] / (float)(mainPitchers.Count + mainBatters.Count) );

        ovr = Manage.Utility.RoundToInt( (float)ovr / (float)(mainPitchers.Count + mainBatters.Count) );

        return pArray;
    }
}
