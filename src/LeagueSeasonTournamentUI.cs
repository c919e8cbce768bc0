/*
 * Fills a post-season bracket view from a ScheduleManager: five team slots ordered by rank and
 * four series items. Apply first collects eliminated team IDs into loseTeams. The team slots then
 * color eliminated teams, and each series item uses the same list to enable or disable its two
 * teams. A click on any series item goes through OnItemClick to the onItemSelect callback, and
 * SetSelectItem highlights the item for a given series type.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using LeagueSeason;

public class LeagueSeasonTournamentUI : UIBase {
    [Serializable]
    public class TeamUI {
        public Unit.UnitTeamUI unit_Team;
        public GameObject go_MyTeam;
        public ColorSetter colorSetter;
    }

    [SerializeField]
    private TeamUI[] uiTeams;

    [SerializeField]
    private LeagueSeasonTournamentItemUI uiWildCard;

    [SerializeField]
    private LeagueSeasonTournamentItemUI uiSemiPlayoff;

    [SerializeField]
    private LeagueSeasonTournamentItemUI uiPlayoff;

    [SerializeField]
    private LeagueSeasonTournamentItemUI uiKoreanSeries;

    /// <summary>
    /// Receives the series type of the clicked item. It may be left unset, and OnItemClick then
    /// drops the click.
    /// </summary>
    public System.Action<LeagueSeason.SeriesType> onItemSelect;

    // 탈락한 팀 리스트.
    private List<int> loseTeams = new List<int>(4);

    public void Apply(LeagueSeason.ScheduleManager scheduleMgr) {
        LeagueSeason.SeriesType seriesType = scheduleMgr.seriesType;

        // Runs before the Apply steps, because ApplyTeam and all four series steps read loseTeams.
        CalcLoseTeam(scheduleMgr);

        ApplyTeam(scheduleMgr);
        ApplyWildCard(scheduleMgr);
        ApplySemiPlayoff(scheduleMgr);
        ApplyPlayoff(scheduleMgr);
        ApplyKoreanSeries(scheduleMgr);
    }

    /// <summary>
    /// 현재 진행 중인 시리즈를 제외한 나머지 시리즈를 보고 있는 경우 탈락한 팀은 붉은색으로 표시하게 하기 위한 계산식 추가.
    /// </summary>
    private void CalcLoseTeam(LeagueSeason.ScheduleManager scheduleMgr) {
        
        // Checks four consecutive series types starting at PostSeason_C. Only a positive team ID
        // is recorded, so a series that returns 0 or less adds nothing. ApplyTeam and the series
        // steps read the list only through Contains, so a repeated ID changes nothing.
        for (int i = 0; i < 4; ++i) {
            LeagueSeason.SeriesType type = LeagueSeason.SeriesType.PostSeason_C + i;
            int loseTeamID = scheduleMgr.postSeason.GetTeamIDByResult(type, 1, false);
            if (0 < loseTeamID) {
                loseTeams.Add(loseTeamID);
            }
        }
    }

    private void ApplyTeam(LeagueSeason.ScheduleManager scheduleMgr) {
        // Slot i shows rank 5 - i, so slot 0 holds rank 5 and slot 4 holds rank 1. uiTeams needs
        // at least five entries, and FindTeamByRank must return a team for each rank from 1 to 5,
        // because team is used without a null check.
        for (int i = 0; i < 5; ++i) {
            int rank = 5 - i;
            LeagueSeason.Team team = scheduleMgr.teamMgr.FindTeamByRank(rank);
            if (null != uiTeams[i].unit_Team) {
                uiTeams[i].unit_Team.Apply(team.teamTID);
            }

            UIUtil.SetActive(uiTeams[i].go_MyTeam, team.isUserTeam);

            // Eliminated teams get Custom1; every other team gets Custom0.
            if (loseTeams.Contains(team.teamTID)) {
                uiTeams[i].colorSetter.SetColor(ColorSetter.State.Custom1);
            }
            else {
                uiTeams[i].colorSetter.SetColor(ColorSetter.State.Custom0);
            }
        }
    }

    private void ApplyWildCard(LeagueSeason.ScheduleManager scheduleMgr) {
        if (null == uiWildCard) {
            return;
        }

        LeagueSeason.SeriesType seriesType = LeagueSeason.SeriesType.PostSeason_C;
        LeagueSeason.SeriesType currentType = scheduleMgr.seriesType;

        LeagueSeason.PostSeasonSchedule schedule = scheduleMgr.postSeason.FindScheduleByMatchNo(seriesType, 1);
        int uiteam1TotalWinCount = 0;
        int uiteam2TotalWinCount = 0;
        // Without a finished result, both win counts stay 0, and both teams are enabled only while
        // this series is the current one.
        bool isTeam1Enabled = seriesType == currentType;
        bool isTeam2Enabled = seriesType == currentType;
        // If match 1 of this series has a schedule and this series type is below the current
        // seriesType, each team's win count is read. Each team stays enabled unless it is in
        // loseTeams.
        if (null != schedule && seriesType < currentType) {
            uiteam1TotalWinCount = schedule.GetTeamWinCount(schedule.firstTeam.teamID);
            uiteam2TotalWinCount = schedule.GetTeamWinCount(schedule.secondTeam.teamID);
            isTeam1Enabled = loseTeams.Contains(schedule.firstTeam.teamID) == false;
            isTeam2Enabled = loseTeams.Contains(schedule.secondTeam.teamID) == false;
        }

        // Plain assignment replaces the handler, so calling Apply again does not stack handlers.
        uiWildCard.onItemClick = OnItemClick;
        // The second team's count and flag go in the first pair of arguments, and the first team's
        // in the second pair. All four series items use this same order.
        uiWildCard.Apply(seriesType, currentType, uiteam2TotalWinCount, uiteam1TotalWinCount, isTeam2Enabled, isTeam1Enabled);
    }

    /// <summary>
    /// Same steps as ApplyWildCard, for PostSeason_B and uiSemiPlayoff. ApplyPlayoff and
    /// ApplyKoreanSeries repeat them for PostSeason_A and PostSeason_S.
    /// </summary>
    private void ApplySemiPlayoff(LeagueSeason.ScheduleManager scheduleMgr) {
        if (null == uiSemiPlayoff) {
            return;
        }

        LeagueSeason.SeriesType seriesType = LeagueSeason.SeriesType.PostSeason_B;
        LeagueSeason.SeriesType currentType = scheduleMgr.seriesType;

        LeagueSeason.PostSeasonSchedule schedule = scheduleMgr.postSeason.FindScheduleByMatchNo(seriesType, 1);
        int uiteam1TotalWinCount = 0;
        int uiteam2TotalWinCount = 0;
        bool isTeam1Enabled = seriesType == currentType;
        bool isTeam2Enabled = seriesType == currentType;
        if (null != schedule && seriesType < currentType) {
            uiteam1TotalWinCount = schedule.GetTeamWinCount(schedule.firstTeam.teamID);
            uiteam2TotalWinCount = schedule.GetTeamWinCount(schedule.secondTeam.teamID);
            isTeam1Enabled = loseTeams.Contains(schedule.firstTeam.teamID) == false;
            isTeam2Enabled = loseTeams.Contains(schedule.secondTeam.teamID) == false;
        }

        uiSemiPlayoff.onItemClick = OnItemClick;
        uiSemiPlayoff.Apply(seriesType, currentType, uiteam2TotalWinCount, uiteam1TotalWinCount, isTeam2Enabled, isTeam1Enabled);
    }

    private void ApplyPlayoff(LeagueSeason.ScheduleManager scheduleMgr) {
        if (null == uiPlayoff) {
            return;
        }

        LeagueSeason.SeriesType seriesType = LeagueSeason.SeriesType.PostSeason_A;
        LeagueSeason.SeriesType currentType = scheduleMgr.seriesType;

        LeagueSeason.PostSeasonSchedule schedule = scheduleMgr.postSeason.FindScheduleByMatchNo(seriesType, 1);
        int uiteam1TotalWinCount = 0;
        int uiteam2TotalWinCount = 0;
        bool isTeam1Enabled = seriesType == currentType;
        bool isTeam2Enabled = seriesType == currentType;
        if (null != schedule && seriesType < currentType) {
            uiteam1TotalWinCount = schedule.GetTeamWinCount(schedule.firstTeam.teamID);
            uiteam2TotalWinCount = schedule.GetTeamWinCount(schedule.secondTeam.teamID);
            isTeam1Enabled = loseTeams.Contains(schedule.firstTeam.teamID) == false;
            isTeam2Enabled = loseTeams.Contains(schedule.secondTeam.teamID) == false;
        }

        uiPlayoff.onItemClick = OnItemClick;
        uiPlayoff.Apply(seriesType, currentType, uiteam2TotalWinCount, uiteam1TotalWinCount, isTeam2Enabled, isTeam1Enabled);
    }

    private void ApplyKoreanSeries(LeagueSeason.ScheduleManager scheduleMgr) {
        if (null == uiKoreanSeries) {
            return;
        }

        LeagueSeason.SeriesType seriesType = LeagueSeason.SeriesType.PostSeason_S;
        LeagueSeason.SeriesType currentType = scheduleMgr.seriesType;

        LeagueSeason.PostSeasonSchedule schedule = scheduleMgr.postSeason.FindScheduleByMatchNo(seriesType, 1);
        int uiteam1TotalWinCount = 0;
        int uiteam2TotalWinCount = 0;
        bool isTeam1Enabled = seriesType == currentType;
        bool isTeam2Enabled = seriesType == currentType;
        if (null != schedule && seriesType < currentType) {
            uiteam1TotalWinCount = schedule.GetTeamWinCount(schedule.firstTeam.teamID);
            uiteam2TotalWinCount = schedule.GetTeamWinCount(schedule.secondTeam.teamID);
            isTeam1Enabled = loseTeams.Contains(schedule.firstTeam.teamID) == false;
            isTeam2Enabled = loseTeams.Contains(schedule.secondTeam.teamID) == false;
        }

        uiKoreanSeries.onItemClick = OnItemClick;
        uiKoreanSeries.Apply(seriesType, currentType, uiteam2TotalWinCount, uiteam1TotalWinCount, isTeam2Enabled, isTeam1Enabled);
    }

    private void OnItemClick(LeagueSeason.SeriesType seriesType) {
        if (null != onItemSelect) {
            onItemSelect(seriesType);
        }
    }

    /// <summary>
    /// Marks only the item whose series type matches; any other type clears all four. Unlike the
    /// Apply steps, this does no null checks, so all four items must be assigned.
    /// </summary>
    public void SetSelectItem(LeagueSeason.SeriesType seriesType) {
        uiWildCard.SetSelect(LeagueSeason.SeriesType.PostSeason_C == seriesType);
        uiSemiPlayoff.SetSelect(LeagueSeason.SeriesType.PostSeason_B == seriesType);
        uiPlayoff.SetSelect(LeagueSeason.SeriesType.PostSeason_A == seriesType);
        uiKoreanSeries.SetSelect(LeagueSeason.SeriesType.PostSeason_S == seriesType);
    }
}
