/*
 * Holds the farm, scouter and trainer staff info, created once with the object, and returns one of
 * them by MyClubStaffConstData.Type; any other type gives null.
 */
namespace MyClub
{
    /// <summary>
    /// 구단 코칭스태프
    /// </summary>
    public class TeamStaff
    {
        public TeamStaffInfo farm { get; private set; }
        public TeamStaffInfo scouter { get; private set; }
        public TeamStaffInfo trainer { get; private set; }

        public TeamStaff()
        {
            farm = new TeamStaffInfo();
            scouter = new TeamStaffInfo();
            trainer = new TeamStaffInfo();
        }

        public TeamStaffInfo Get(MyClubStaffConstData.Type type)
        {
            switch (type)
            {
                case MyClubStaffConstData.Type.Farm: return farm;
                case MyClubStaffConstData.Type.Scouter: return scouter;
                case MyClubStaffConstData.Type.Trainer: return trainer;
            }
            return null;
        }
    }
}
