namespace MyClub
{
    /// <summary>
    /// The versus match being played as a placement match, if any.
    /// </summary>
    public class PlacementMatchGame
    {
        public PlacementMatchGame()
        {
            Reset();
        }

        public VersusMatchInfo matchInfo { get; private set; }
        public VersusMatchTeam myTeam { get { return matchInfo.GetUserTeam(); } }
        public VersusMatchTeam opTeam { get { return matchInfo.GetOpponentTeam(); } }

        public void Reset()
        {
            matchInfo = new VersusMatchInfo(VersusType.Action);
        }

        /// <summary>
        /// The match of this mode is played as a placement match.
        /// </summary>
        public void SetPlacementMatch(VersusInfo versusInfo)
        {
            matchInfo = versusInfo.matchInfo;
            matchInfo.isPlacemnetMatch = true;
        }
    }
}
