/*
 * Builds an outgoing packet body by writing typed values through a BinaryWriter into a
 * MemoryStream, then hands that stream to NetworkManager.AppendNetworkSendQ with the packet type,
 * encryption type and a target server. The expected order is to construct, set type and encryption
 * with _HeaderEx or the properties, write fields with Serialize, SerializeA or _Body, then call
 * one SendPacket method. The five send methods differ only in the SERVER_TYPE they pass. The
 * layout mirrors PacketRead, with little-endian numbers and strings written as a UInt16 byte count
 * followed by UTF-16 or ASCII bytes.
 */
using System;
using System.IO;
using System.Text;

namespace Net
{


public class PacketWriter
{
    /// <summary>
    /// With no manager, every send method returns false without queuing anything.
    /// </summary>
    NetworkManager net;

    private BinaryWriter _bw;

    private MemoryStream _SendStream;

    private UInt16 packetSize;

    private UInt16 packetType;

    PACKET_ENCRYPT_TYPE eNC = PACKET_ENCRYPT_TYPE.pET_NONE;


    /// <summary>
    /// 패킷생성 초기화
    /// </summary>
    /// <param name="_net">네트워크 매니저</param>
    public PacketWriter(NetworkManager _net, Int32 _bufSize)
    {
        net = _net;

        // _bufSize is only the initial capacity; the stream grows as fields are written.
        _SendStream = new MemoryStream(_bufSize);
        _bw = new BinaryWriter(_SendStream);
    }

    /// <summary>
    /// 스트림생성 초기화
    /// </summary>
    /// <param name="_net">네트워크 매니저</param>
    public PacketWriter(NetworkManager _net, MemoryStream _stream)
    {
        // Writing starts at the stream's current position, and the size sent is the position
        // reached, so any bytes before that starting point are counted in the packet.
        _SendStream = _stream;

        net = _net;

        _bw = new BinaryWriter(_SendStream);
    }

    public BinaryWriter _Body
    {
        get { return _bw; }
    }

    public PACKET_ENCRYPT_TYPE _pEnc
    {
        get { return eNC; }
        set { eNC = value; }
    }

    public UInt16 _pType
    {
        get { return packetType; }
        set { packetType = value; }
    }

    public void _HeaderEx(UInt16 pType, PACKET_ENCRYPT_TYPE eNC)
    {
        _pType = pType;
        _pEnc = eNC;
    }


    /// <summary>
    /// HeaderSend Add Param
    /// </summary>
    /// <param name="bSystem">시스템제어 여부</param>
    /// <returns>전송현히</returns>
    public Boolean SendPacketBx(Boolean bSystem = false)
    {
        if (net == null)
            return false;

        if (_SendStream == null)
            return false;

        // The size comes from Position rather than Length, and the UInt16 cast keeps only the low
        // 16 bits, so a 65,536-byte body would report 0.
        packetSize = (UInt16)_SendStream.Position;
        return net.AppendNetworkSendQ(packetType, eNC, _SendStream, packetSize, bSystem, SERVER_TYPE.BSERVER);

    }

    public Boolean SendPacketEx(Boolean bSystem = false)
    {
        if (net == null)
            return false;

        if (_SendStream == null)
            return false;

        packetSize = (UInt16)_SendStream.Position;
        return net.AppendNetworkSendQ(packetType, eNC, _SendStream, packetSize, bSystem, SERVER_TYPE.GSERVER);

    }

    public Boolean SendPacketAx(Boolean bSystem = false)
    {
        if (net == null)
            return false;

        if (_SendStream == null)
            return false;

        packetSize = (UInt16)_SendStream.Position;
        return net.AppendNetworkSendQ(packetType, eNC, _SendStream, packetSize, bSystem , SERVER_TYPE.ASERVER);

    }

    public Boolean SendPacketCx(Boolean bSystem = false)
    {
        if (net == null)
            return false;

        if (_SendStream == null)
            return false;

        packetSize = (UInt16)_SendStream.Position;
        return net.AppendNetworkSendQ(packetType, eNC, _SendStream, packetSize, bSystem, SERVER_TYPE.CSERVER);

    }

    public Boolean SendPacketChx(Boolean bSystem = false)
    {
        if (net == null)
            return false;

        if (_SendStream == null)
            return false;

        packetSize = (UInt16)_SendStream.Position;
        return net.AppendNetworkSendQ(packetType, eNC, _SendStream, packetSize, bSystem, SERVER_TYPE.CHAMPSERVER);

    }


    public void Serialize(Boolean val)
    {
        _bw.Write(val);
    }
    public void Serialize(byte val)
    {
        _bw.Write(val);
    }

    public void Serialize(UInt16 val)
    {
        _bw.Write(val);
    }

    public void Serialize(Int16 val)
    {
        _bw.Write(val);
    }
    public void Serialize(float val)
    {
        _bw.Write(val);
    }

    public void Serialize(UInt32 val)
    {
        _bw.Write(val);
    }

    public void Serialize(Int32 val)
    {
        _bw.Write(val);
    }

    public void Serialize(Int64 val)
    {
        _bw.Write(val);
    }

    public void Serialize(System.Guid val)
    {
        _bw.Write(val.ToByteArray(), 0, val.ToByteArray().Length);
    }

    public void Serialize(String val)
    {
        // The prefix is a byte count, so "abc" writes 6 and then 6 bytes.
        _bw.Write((UInt16)(val.Length * 2));
        byte[] szStringUni = new byte[val.Length * 2];
        Encoding.Unicode.GetBytes(val, 0, val.Length, szStringUni, 0);
        _bw.Write(szStringUni, 0, szStringUni.Length);
    }

    public void Serialize(double val)
    {
        _bw.Write(val);
    }

    public void SerializeA(String val)
    {
        // One byte per character is written, and Encoding.ASCII turns characters above 127 into
        // '?'.
        _bw.Write((UInt16)val.Length);
        byte[] szStringUni = new byte[val.Length];
        Encoding.ASCII.GetBytes(val, 0, val.Length, szStringUni, 0);
        _bw.Write(szStringUni, 0, szStringUni.Length);
    }
}
}
