namespace Net
{
    /// <summary>
    /// First byte of R_MAILITEM_RECV: a single claim sends mRT_SINGLE where a batch claim sends its
    /// count, so the server reads both as "count, then that many mail UIDs".
    /// </summary>
    public enum MailRecvType : byte
    {
        mRT_SINGLE = 1,
    }
}
