/*
 * Stores one ranking entry (type, rank, win points) set through SetRank. It derives grade, and the
 * grade's display name, from the grade-point table on every read, so both follow winPoint without
 * being stored.
 */
namespace MyClub
{
    /// <summary>
    /// A club's place in a versus ranking: its rank and win points; the grade follows the points.
    /// </summary>
    public class VersusRank
    {
        public int type { get; private set; }
        public int rank { get; private set; }
        public int winPoint { get; private set; }

        public int grade
        {
            get
            {
                // Asks the table for the row matching this type and winPoint; when there is no
                // row, the grade is 0.
                MyClubVersusGradePointData data = MyClubVersusGradePointTBL.GetDataByPoint(type, winPoint);
                return (null == data) ? 0 : data.grade;
            }
        }

        public string name { get { return Utility.GetVersusGradeName(type, grade); } }

        public void SetRank(RankScoreType type, int rank, int winPoint = 0)
        {
            // The enum overload only casts to int. Both overloads overwrite all three values, and
            // winPoint becomes 0 when it is left out.
            SetRank((int)type, rank, winPoint);
        }

        public void SetRank(int type, int rank, int winPoint = 0)
        {
            this.type = type;
            this.rank = rank;
            this.winPoint = winPoint;
        }

        public override string ToString()
        {
            return string.Format("[VersusRank] type:{0} rank:{1} winPoint:{2}", type, rank, winPoint);
        }
    }
}
