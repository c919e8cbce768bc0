namespace XD
{
    /// <summary>
    /// Indexes of the MyClub screens' fixed string slots.
    /// </summary>
    public static class MyClubScene
    {
        public enum UNIT_STRING_ID
        {
            REMAIN_TIME = 0,
            REMAIN_COUNT,
            POINT,
        }
    }
}
