/*
 * Holds dashboard data for the player and their modes as public fields that other code fills in.
 * Nested types cover the account, the league season and the challenge summaries. Initialize resets
 * only isEnterOpen and leaves every other field as it was assigned.
 */
using UnityEngine;
using DG.Tweening;

public class DashBoardManager
{
    public Account account;
    public User.Record myClubRecord;
    public User.Record[] quickMatchRecord;
    public QuickMatch.Record[] quickMatchWLD;
    public MyClub.Versus versus;
    public Season season;
    public ChallengeInfo challengeInfo;

    public int myClubTeamTID;

    // request enter.league just one time
    public bool isEnterOpen;

    public void Initialize()
    {
        isEnterOpen = false;
    }

    public class Account : User.Account
    {
        public int division;
        public int emblemTID;
        public int skinTID;
        public bool isMyClubCreate;
        public bool isLeagueCreate;

        // 백넘버 결정을 위해 추가
        public int myClubOverall;

        // profile 도전과제 진행도 표시
        public int achievementCompleteCount;
        /// <summary>
        /// This is true when this account's accountID equals the signed-in user's accountID from
        /// UserInfo.
        /// </summary>
        public bool isMine { get { return Singleton<UserInfo>.Inst.accountID == accountID; } }

        /// <summary>
        /// Resets the shared base fields first, then the division, emblem and skin IDs.
        /// myClubOverall, achievementCompleteCount and the two creation flags keep their values.
        /// </summary>
        public void Reset()
        {
            base.Reset(); // share data

            division = 0;
            emblemTID = 0;
            skinTID = 0;
        }
    }

    public class Season
    {
        public int seasonSeries;
        public int seasonLevel;
        public int rank;
        public bool isPostSeason;
        public int win;
        public int lose;
        public int draw;

        public int roundNumber;

        /// <summary>
        /// Reads the stored integer as the series enum without checking that the value is defined.
        /// </summary>
        public LeagueSeason.SeriesType seriesType { get { return (LeagueSeason.SeriesType)seasonSeries; } }

        public void CleanUp()
        {
            seasonSeries = 0;
            seasonLevel = 0;
            rank = 0;
            isPostSeason = false;
            win = 0;
            lose = 0;
            draw = 0;
            roundNumber = 0;
        }
    }

    public class ChallengeInfo
    {
        public int weeklyRank;

        public Challenge.AchievementState allUserAchievement;
        public Challenge.AchievementState myAchievement;

        /// <summary>
        /// Each check counts only values above zero, so a rank or achievement count of zero or less
        /// is treated as absent.
        /// </summary>
        public bool isValidWeeklyRank { get { return 0 < weeklyRank; } }
        public bool isValidTotalAchievement { get { return 0 < allUserAchievement.curr; } }
        public bool isValidMyAchievement { get { return 0 < myAchievement.curr; } }

        public ChallengeInfo()
        {
            CleanUp();
        }

        /// <summary>
        /// Replaces both achievement states with new instances but leaves weeklyRank unchanged.
        /// </summary>
        public void CleanUp()
        {
            allUserAchievement = new Challenge.AchievementState();
            myAchievement = new Challenge.AchievementState();
        }
    }
}
