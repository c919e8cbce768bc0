namespace Net
{
    /// <summary>
    /// Client codes a reader sets when an answer's content does not fit what it expects.
    /// </summary>
    public static class RESULT
    {
        public const ushort INVALID_PARAM = 2;
        public const ushort INVALID_CONDITION = 3;
        public const ushort USER_DATA_INVALID = 4;
    }
}
