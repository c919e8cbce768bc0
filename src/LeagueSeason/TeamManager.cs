/*
 * Keeps a season's teams in one list, at most one per TID, because adding a team drops any earlier
 * team with that TID. Each lookup scans the list and returns the first match or null: by TID,
 * index, user flag, standing rank, or a card on a roster.
 */
using System.Collections.Generic;

namespace LeagueSeason
{
    /// <summary>
    /// The teams of a season.
    /// </summary>
    public class TeamManager
    {
        public TeamManager()
        {
            teams = new List<Team>();
        }

        public List<Team> teams { get; private set; }
        public int teamCount { get { return teams.Count; } }

        /// <summary>
        /// A team of the same TID replaces the one added before.
        /// </summary>
        public void AddTeam(Team team)
        {
            if (null == team)
                return;

            // Removing before adding keeps TIDs unique. The replacing team goes to the end of the
            // list, so index order changes.
            teams.RemoveAll(item => item.teamTID == team.teamTID);
            teams.Add(team);
        }

        public void Clear()
        {
            teams.Clear();
        }

        public Team FindTeam(int teamTID)
        {
            return teams.Find(item => item.teamTID == teamTID);
        }

        public Team GetTeamByIndex(int index)
        {
            return (0 <= index && index < teams.Count) ? teams[index] : null;
        }

        public Team GetUserTeam()
        {
            return teams.Find(item => item.isUserTeam);
        }

        public Team FindTeamByRank(int ranking)
        {
            // Rankings come from rankInfo, which holds 0 until the standings are built and
            // numbered, so this finds no team before then.
            return teams.Find(item => item.rankInfo.ranking == ranking);
        }

        /// <summary>
        /// The card of this TID on any team's roster, and that team.
        /// </summary>
        public PlayerBase FindPlayerInTeam(int cardTID, out Team team)
        {
            foreach (Team item in teams)
            {
                // Teams with no roster are skipped, and the first roster that holds the card
                // decides the result.
                if (null == item.teamRoster)
                    continue;

                PlayerBase player = item.teamRoster.FindCardByTID(cardTID);
                if (null != player)
                {
                    team = item;
                    return player;
                }
            }

            team = null;
            return null;
        }
    }
}
