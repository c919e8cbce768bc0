namespace Net
{
    /// <summary>
    /// Client-side result codes set with Result.SetClientResult; 65533 to 65535 are taken by
    /// Result itself.
    /// </summary>
    public static class ClientReturnCode
    {
        public const ushort S_NULL_PLAYERBASE = 1;
    }
}
