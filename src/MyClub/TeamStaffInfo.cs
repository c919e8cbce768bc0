namespace MyClub
{
    /// <summary>
    /// A hired coaching staff member (farm, scouter or trainer) and the time left on the contract.
    /// </summary>
    public class TeamStaffInfo
    {
        public TeamStaffInfo()
        {
            remainTimer = new ExpireTimer();
        }

        public MyClubStaffConstData coachInfo { get; private set; }
        public ExpireTimer remainTimer { get; private set; }

        public bool isVaild { get { return null != coachInfo; } }
        /// <summary>
        /// The staff's bonus as a fraction: nRate 15 gives 0.15.
        /// </summary>
        public float rate { get { return isVaild ? coachInfo.nRate / 100f : 0f; } }
        public MyClubStaffConstData.Grade grade { get { return isVaild ? coachInfo.grade : MyClubStaffConstData.Grade.None; } }

        /// <summary>
        /// applied is the contract time left, in seconds.
        /// </summary>
        public void Set(int tID, int applied)
        {
            coachInfo = MyClubStaffConstTBL.GetData(tID);
            remainTimer.Active(applied);
        }

        public void Clear()
        {
            coachInfo = null;
            remainTimer = new ExpireTimer();
        }
    }
}
