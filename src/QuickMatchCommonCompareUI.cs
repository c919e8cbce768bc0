/*
 * Shows the pre-match panel that pairs a game-settings summary with a side-by-side comparison of
 * two rosters. Init fills the fixed captions once. Apply puts the settings section into its
 * unselected state with ready-made text and hides the comparison by passing it no rosters.
 * Refresh_GameSetting then switches the settings section to its selected state and fills it from
 * table IDs, and Refrehs_Compare shows the comparison once both rosters exist. Each nested section
 * is a serializable field group that is checked for null before use, so a panel without one of
 * them still works.
 */
using UnityEngine;
using System.Collections.Generic;
using Lorrotix.UI;
using UnityEngine.UI;

public class QuickMatchCommonCompareUI : UIBase
{
    [SerializeField]
    private Unit.UnitStringUI stringUIs;
    [SerializeField]
    private GameSettingUI uiGameSetting;
    [SerializeField]
    private CompareUI uiCompare;

    public override void Init()
    {
        base.Init();
        SetStaticUIs();
    }

    public override void Clear()
    {
        base.Clear();
    }

    // default
    private void SetStaticUIs()
    {
        // Fills caption slots 0 through 3 with fixed text IDs; nothing else in this class touches
        // these slots after Init.
        Unit.UnitStringUI.Set(stringUIs, 0, 991097);
        Unit.UnitStringUI.Set(stringUIs, 1, 991098);
        Unit.UnitStringUI.Set(stringUIs, 2, 991099);
        Unit.UnitStringUI.Set(stringUIs, 3, 920015);
    }

    public void Apply(bool isAbleChange, string homeTown, string stadium, string weather, string time, string inning)
    {
        if (uiGameSetting != null)
        {
            uiGameSetting.Apply(isAbleChange, homeTown, stadium, weather, time, inning);
        }

        if (uiCompare != null)
        {
            // Passing nulls is how the comparison gets hidden, because CompareUI.Apply deactivates
            // its root when either roster is null.
            uiCompare.Apply(null, null);
        }
    }

    /// <summary>
    /// Unlike Apply, this switches the settings section to its selected view and resolves the texts
    /// from table IDs. An ID that is not found in the weather or time table leaves that label's
    /// earlier text in place.
    /// </summary>
    public void Refresh_GameSetting(int stadiumTID, int weatherTID, int timeTID, PlayRuleType type)
    {
        if (uiGameSetting != null)
        {
            uiGameSetting.Refresh(stadiumTID, weatherTID, timeTID, type);
        }
    }

    /// <summary>
    /// Both rosters are needed; if either is null the comparison is hidden rather than drawn for
    /// one side only.
    /// </summary>
    public void Refrehs_Compare(Roster awayRoster, Roster homeRoster)
    {
        if (uiCompare != null)
        {
            uiCompare.Apply(awayRoster, homeRoster);
        }
    }

    #region ui_class : game setting ui
    /// <summary>
    /// The settings section has two views, go_Unselected with plain text from Apply and go_Selected
    /// filled by Refresh, and SetActiveSelected always shows exactly one of them.
    /// </summary>
    [System.Serializable]
    public class GameSettingUI
    {
        public GameObject go_Unselected;
        public UISprite sprite_Random;
        public UISprite sprite_Selectable;
        public GameObject go_Selected;
        public Unit.UnitTeamUI uiTeam_Stadiun;
        public UISprite sprite_Stadium;
        public UILabel label_Hometown;
        public UILabel label_Stadium;
        public UILabel label_Weather;
        public UILabel label_Time;
        public UILabel label_Inning;
        public GameObject go_This;

        public void Apply(bool isAbleChange, string homeTown, string stadium, string weather, string time, string inning)
        {
            SetActiveSelected(false);
            SetIsAbleChange(isAbleChange);
            // label_Hometown is written only here; Refresh never updates it.
            UIUtil.SetText(label_Hometown, homeTown);
            UIUtil.SetText(label_Stadium, stadium);
            UIUtil.SetText(label_Weather, weather);
            UIUtil.SetText(label_Time, time);
            UIUtil.SetText(label_Inning, inning);
        }

        public void Refresh(int stadiumTID, int weatherTID, int timeTID, PlayRuleType type)
        {
            SetActiveSelected(true);

            // The stadium goes through uiTeam_Stadiun by table ID, so label_Stadium keeps whatever
            // Apply wrote.
            SetStadium(stadiumTID);
            SetWeather(weatherTID);
            SetTime(timeTID);
            SetInning(type);
        }

        private void SetWeather(int weatherTID)
        {
            WeatherSettingData wsd = WeatherSettingTBL.GetData(weatherTID);
            // An unknown weatherTID returns early, so the label is left as it was instead of being
            // cleared.
            if (wsd == null) return;

            UIUtil.SetText(label_Weather, wsd.nameTID);
        }

        private void SetTime(int timeTID)
        {
            TimeSettingData tsd = TimeSettingTBL.GetData(timeTID);
            if (tsd == null) return;

            UIUtil.SetText(label_Time, tsd.nameTID);
        }

        private void SetInning(PlayRuleType type)
        {
            UIUtil.SetText(label_Inning, QuickMatch.Utility.GetInninName(type));
        }

        private void SetStadium(int stadiumTID)
        {
            if (null != uiTeam_Stadiun)
            {
                uiTeam_Stadiun.SetStadiumByStadiumTID(stadiumTID);
            }
        }

        private void SetIsAbleChange(bool isAbleChange)
        {
            // Exactly one marker is visible: the random marker when the setting cannot be changed,
            // the selectable one when it can.
            UIUtil.SetActive(sprite_Random, !isAbleChange);
            UIUtil.SetActive(sprite_Selectable, isAbleChange);
        }

        private void SetActiveSelected(bool isSelected)
        {
            UIUtil.SetActive(go_Unselected, !isSelected);
            UIUtil.SetActive(go_Selected, isSelected);
        }

        public void SetActive(bool isActive)
        {
            UIUtil.SetActive(go_This, isActive);
        }
    }
    #endregion

    #region ui_class : compare ui
    /// <summary>
    /// Two parallel bar arrays, one per side, where index i on both sides shows the same category:
    /// 0 batting, 1 running sense, 2 pitching, 3 defense, in the order GetStats fills them.
    /// </summary>
    [System.Serializable]
    public class CompareUI
    {
        public BarGraph[] uiGraphAway;
        public BarGraph[] uiGraphHome;
        public GameObject go_This;

        public void Apply(Roster awayRoster, Roster homeRoster)
        {
            if (awayRoster == null || homeRoster == null)
            {
                SetActive(false);
                return;
            }

            SetActive(true);

            SetGraph(this.uiGraphAway, GetStats(awayRoster));
            SetGraph(this.uiGraphHome, GetStats(homeRoster));

            // Runs after both SetGraph calls because it reads each bar's stored value to decide
            // which side is higher.
            SetColor();
        }

        private void SetGraph(BarGraph[] ui, int[] stats)
        {
            if (ui == null) return;

            for (int i = 0; i < ui.Length; i++)
            {
                // Every bar uses the same 0 to GameGlobal.Inst.maxStatusLimit scale, so both sides
                // can be compared by length. stats[i] is read for each bar, and GetStats always
                // returns 4 entries.
                ui[i].SetValue(0f, GameGlobal.Inst.maxStatusLimit, stats[i]);
            }
        }

        private void SetColor()
        {
            // For each of the 4 categories the strictly higher side gets Custom1 and
            // SetSize(true), and the other side gets Custom0 and SetSize(false). On a tie both
            // sides get Custom0. Example: home 70 and away 65 give home Custom1 and away Custom0;
            // both at 70 give Custom0 on each side.
            for (int i = 0; i < 4; i++)
            {
                if (this.uiGraphHome[i].value <= this.uiGraphAway[i].value)
                {
                    this.uiGraphHome[i].SetColor(ColorSetter.State.Custom0);
                    this.uiGraphHome[i].SetSize(false);
                }
                else
                {
                    this.uiGraphHome[i].SetColor(ColorSetter.State.Custom1);
                    this.uiGraphHome[i].SetSize(true);
                }

                if (this.uiGraphAway[i].value <= this.uiGraphHome[i].value)
                {
                    this.uiGraphAway[i].SetColor(ColorSetter.State.Custom0);
                    this.uiGraphAway[i].SetSize(false);
                }
                else
                {
                    this.uiGraphAway[i].SetColor(ColorSetter.State.Custom1);
                    this.uiGraphAway[i].SetSize(true);
                }
            }
        }

        private int[] GetStats(Roster roster)
        {
            // Starts as four zeros, which are returned unchanged when either main-roster list is
            // null.
            int[] result = new int[4];

            List<PlayerBase> list1 = roster.GetMainRosterBatters();
            List<PlayerBase> list2 = roster.GetMainRosterPitchers();

            if (list1 != null && list2 != null)
            {
                // Integer division truncates: batter averages of 71, 68 and 70 sum to 209, which
                // gives 69 rather than 69.67.
                result[0] = (Manage.Utility.GetAVGOverall(list1, PlayerStat.B_Contact) + Manage.Utility.GetAVGOverall(list1, PlayerStat.B_Power) + Manage.Utility.GetAVGOverall(list1, PlayerStat.B_BattingEye)) / 3;
                result[1] = Manage.Utility.GetAVGOverall(list1, PlayerStat.R_Sense);
                result[2] = (Manage.Utility.GetAVGOverall(list2, PlayerStat.P_Control) + Manage.Utility.GetAVGOverall(list2, PlayerStat.P_BallPower) + Manage.Utility.GetAVGOverall(list2, PlayerStat.P_Mental)) / 3;
                // Defense is taken from the batter list, not the pitchers. Two stats are averaged,
                // so 75 and 80 give 155 / 2 = 77.
                result[3] = (Manage.Utility.GetAVGOverall(list1, PlayerStat.D_Defense) + Manage.Utility.GetAVGOverall(list1, PlayerStat.D_Throw)) / 2;
            }

            return result;
        }

        public void SetActive(bool isActive)
        {
            UIUtil.SetActive(go_This, isActive);
        }
    }
    #endregion
}
