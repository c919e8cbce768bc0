namespace Net
{
    /// <summary>
    /// A_MYCLUB_FARM_REGIST(_CANCEL): the first card moved and how many more went with it.
    /// </summary>
    public class LineupMoveInfo
    {
        public PlayerBase playerBase;
        public int count;
    }
}
