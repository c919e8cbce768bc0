namespace Net
{
    /// <summary>
    /// Message codes of the SERVER_TYPE.CSERVER connection; the client sends none of its own yet.
    /// </summary>
    public enum PROTOCOL_TYPE_CX
    {
        PROTOCOL_BEGIN                          = 40000,
    }
}
