namespace Net
{
    public static partial class GProtocol
    {
        // The connect callbacks handed to ConnectToServerEx, each made once on first use and kept.
        static NetworkCallBack.OnConnectResult lc, ld, le, lg, lh, li, lj, lk, ll, lm, lo;
    }
}
