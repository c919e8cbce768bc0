/*
 * Holds the client's state for club-versus play: one VersusInfo each for the action and highlight
 * modes, which mode is current, the match status, the season number, and a match DataManager set
 * up for the MyClub versus sub-mode. The constructor builds all of this. Every property has a
 * private setter, so the On methods are the only way outside code changes the current mode, status
 * and season.
 */
using System.Collections.Generic;

namespace MyClub
{
    /// <summary>
    /// 내구단 대결: the action and highlight modes, the mode being played and its match data.
    /// </summary>
    public class Versus
    {
        public enum RankType
        {
            Individual = 0,
            Grade = 1,
            Highlight = 2,
            Play = 3,
        }

        public Versus()
        {
            action = new VersusInfo(VersusType.Action);
            highlight = new VersusInfo(VersusType.Highlight);
            curVersus = VersusType.Action;
            matchDataMgr = new Match.DataManager(Match.GameMode.MyClub);
            // The sub-mode is applied before gameReward is read below, so the reward held here is
            // what the manager exposes after that setup; it is read only this once.
            matchDataMgr.ApplyGameMode(Match.GameMode.MyClub, Match.GameSubMode.MyClub_Versus);
            gameReward = matchDataMgr.gameReward;
        }

        public VersusInfo action { get; private set; }
        public VersusInfo highlight { get; private set; }
        public VersusType curVersus { get; private set; }
        public Match.MatchStatus status { get; private set; }
        public int seasonNo { get; private set; }

        public Match.DataManager matchDataMgr { get; private set; }
        public Match.GameReward gameReward { get; private set; }

        /// <summary>
        /// type is a VersusType value; an unknown one gives null.
        /// </summary>
        public VersusInfo GetVersusInfo(int type)
        {
            // Any int outside the two handled values falls through to null, so callers must check
            // the result.
            switch ((VersusType)type)
            {
                case VersusType.Action: return action;
                case VersusType.Highlight: return highlight;
            }
            return null;
        }

        public void OnState(VersusType type)
        {
            curVersus = type;
        }

        public void OnStatus(Match.MatchStatus status)
        {
            this.status = status;
        }

        public void OnSeasonNo(int seasonNo)
        {
            this.seasonNo = seasonNo;
        }
    }
}
