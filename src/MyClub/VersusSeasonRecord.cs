/*
 * Keeps a win, draw and lose tally, a successive-wins field, and pitcher and batter records for
 * one season index, all reset together by Clear.
 */
namespace MyClub
{
    /// <summary>
    /// 대결 시즌별 (또는 통산) 전적
    /// </summary>
    public class VersusSeasonRecord
    {
        public int seasonIdx;
        public int win;
        public int draw;
        public int lose;
        public int maxSuccessive;
        public PitcherRecord pitcherRec;
        public BatterRecord batterRec;

        public VersusSeasonRecord()
        {
            // Calling Clear here means pitcherRec and batterRec are never null on a new record.
            Clear();
        }

        public void Clear()
        {
            seasonIdx = 0;
            win = 0;
            draw = 0;
            lose = 0;
            maxSuccessive = 0;
            // New record objects replace the old ones, so a reference taken before Clear keeps its
            // old figures.
            pitcherRec = new PitcherRecord(0, 0, 0);
            batterRec = new BatterRecord(0, 0, 0);
        }
    }
}
