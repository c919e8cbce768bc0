namespace Net
{
    /// <summary>
    /// Client codes a reader returns when a reply cannot be turned into its reward.
    /// </summary>
    public enum PROTOCOL_ERROR : ushort
    {
        RESULT_CLIENT_NOT_FOUND_REWARD_DATA = 1101,
        RESULT_FAILED_REWARD_CALULATER,
    }
}
