namespace Net
{
    /// <summary>
    /// Mode byte of E_MATCH_MATCHING: which match the server found, and so which scene joins it.
    /// </summary>
    public static class MATCHING_MODE
    {
        public const byte QUICK_PLAY = 1;
        public const byte FRIEND_BATTLE = 2;
        public const byte MY_CLUB = 3;
        public const byte MY_CLUB_FRIEND = 4;
        public const byte CHAMPIONSHDIP = 5;
    }
}
