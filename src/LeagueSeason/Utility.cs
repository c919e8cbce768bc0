namespace LeagueSeason
{
    public static class Utility
    {
        /// <summary>
        /// Whether a season line counts for the rankings: a batter needs 3.1 plate appearances and
        /// a pitcher one inning (three outs) per team game.
        /// </summary>
        public static bool IsRegulation(IRecord record, int teamGameCount)
        {
            BatterRecord batter = record as BatterRecord;
            if (null != batter)
                return (batter.AB + batter.BSD) >= (int)(teamGameCount * 3.1f);

            PitcherRecord pitcher = record as PitcherRecord;
            if (null != pitcher)
                return pitcher.GetRecord(PitcherRecord.Type.Outs) >= teamGameCount * 3;

            return false;
        }
    }
}
