/*
 * Holds shared network constants, delegate signatures for connect, disconnect and message
 * callbacks for each protocol family, and plain data holders for actions, outgoing packets,
 * reconnect tokens and addresses, all with public fields set by callers.
 */
using System;

public class NetworkConstants
{
    public static readonly short HEADER_SIZE = 8;
    public static readonly int DEFAULT_BUFFER_SIZE = 16384;
    public static readonly int MAX_PACKET_SEQUENCE = 200;
    public static readonly string ConnectUUID = "977B07A9-99C0-47A9-8960-D13BB996A47D";
    public static readonly UInt16 MAX_SYSTEM_PROTOCOL = 100;
}

public class NetworkCallBack
{
    public delegate void OnConnectResult(NetworkResult result);
    public delegate void OnDisconnectResult(NetworkResult result);

    public delegate void OnRecvMessage(Net.PROTOCOL_TYPE type, PacketRead reader);
    public delegate void OnRecvMessageAx(Net.PROTOCOL_TYPE_AX type, PacketRead reader);
    public delegate void OnRecvMessageChx(Net.PROTOCOL_TYPE_CHX type, PacketRead reader);
    public delegate void OnRecvMessageCx(Net.PROTOCOL_TYPE_CX type, PacketRead reader);
}

public class NetworkAction
{
    public NETWORK_ACTION eAction;
    public UInt16 packetType;
    public byte[] _buff;

    /// <summary>
    /// Starts true, so an action counts as successful unless a caller sets it false.
    /// </summary>
    public bool bResult = true;

    /// <summary>
    /// SERVER_MAX is the default until a caller sets a specific server.
    /// </summary>
    public SERVER_TYPE ServerType = SERVER_TYPE.SERVER_MAX;
}

public class NetworkSend
{
    public UInt16 packetType;
    public byte[] _buff;
    public System.IO.MemoryStream SendStream;

    /// <summary>
    /// Packets go unencrypted unless a caller changes this.
    /// </summary>
    public PACKET_ENCRYPT_TYPE eENC = PACKET_ENCRYPT_TYPE.pET_NONE;
    public SERVER_TYPE serverType = SERVER_TYPE.SERVER_MAX;

    /// <summary>
    /// Allocates the byte buffer once at the given size; SendStream stays null here.
    /// </summary>
    public NetworkSend(UInt16 bufferSize)
    {
        _buff = new byte[bufferSize];
    }

}

public class ReconnectTicket
{
    public int GameToken;
    public int TokenKey;
}

public class ConnectAddress
{
    public string IPAddress;
    public UInt16 Port;
}
