/*
 * Wraps a received byte buffer in a MemoryStream read through a BinaryReader, so each Read call
 * consumes the next field, and callers must read fields in exactly the order and sizes the sender
 * wrote them. The NetworkAction constructor also captures the packet type and server type, while
 * the raw-buffer constructor leaves them at 0 and -1. Strings arrive either as a UInt16 byte count
 * followed by UTF-16 or ASCII bytes, or as a fixed-width UTF-16 field. ReadSize, RecvSize and
 * isRecvEnd compare position with length to track progress.
 */
using System;
using System.IO;              // BinaryReader MemoryStream를 사용하기 위한 참조
using System.Text;            // Encoding을 사용하기 위한 참조

public class PacketRead
{
	private UInt16 packetType;
	private MemoryStream memStream;
	private BinaryReader br;
	private int serverType = -1;
	public PacketRead(NetworkAction netAction)
	{
		// With a null action nothing is set up, so no read or size method may be called on that
		// instance.
		if(netAction == null)
			return;
		
		packetType = netAction.packetType;
		serverType = (int)netAction.ServerType;
		memStream = new MemoryStream(netAction._buff);
		br = new BinaryReader(memStream);
	}


    public PacketRead(byte[] pBuff)
    {
        packetType = 0;
        serverType = -1;
        memStream = new MemoryStream(pBuff);
        br = new BinaryReader(memStream);
    }


    public UInt16 GetPacketType()
    {
        return this.packetType;
    }

    public int GetServerType()
    {
        return this.serverType;
    }

    public Boolean ReadBoolean()
    {
        return br.ReadBoolean();
    }

    public byte ReadByte()
    {
        return br.ReadByte();
    }

	public byte[] ReadBytes(Int32 count)
    {
        return br.ReadBytes(count);
    }

    public short ReadInt16()
    {
        return br.ReadInt16();
    }

    public UInt16 ReadUInt16()
    {
        return br.ReadUInt16();
    }

    public UInt32 ReadUInt32()
    {
        return br.ReadUInt32();
    }

    public Int32 ReadInt32()
    {
        return br.ReadInt32();
    }

	public Int64 ReadInt64()
    {
		return br.ReadInt64();
	}

	public Double ReadDouble()
    {
	return br.ReadDouble();
}

	public float ReadFloat()
	{
	return br.ReadSingle();
}


    public string ReadString()
    {
        // The prefix counts bytes, not characters, so a prefix of 6 yields 3 UTF-16 characters.
        UInt16 length = br.ReadUInt16();
        Encoding enc = Encoding.Unicode;
        // A zero prefix returns an empty string without touching the stream again.
        if (length > 0)
            return enc.GetString(br.ReadBytes(length), 0, length);
        else
            return string.Empty;
    }

    public string ReadStringA()
    {
        UInt16 length = br.ReadUInt16();
        Encoding enc = Encoding.ASCII;
        return enc.GetString(br.ReadBytes(length), 0, length);
    }
    public string ReadFixedString(Int32 nLength)
    {
        return ExtendedTrim(Encoding.Unicode.GetString(br.ReadBytes(nLength), 0, nLength));
    }

    public System.Guid ReadGuid()
    {
        return new Guid(br.ReadBytes(16));
    }

    /// <summary>
    /// Keeps text up to and including the first null, then trims nulls and whitespace; for "AB\0\0"
    /// the substring is "AB\0" and the result is "AB".
    /// </summary>
    private string ExtendedTrim(string source)
    {
        string result = source;

        Int32 index = result.IndexOf('\0');
        if (index > -1)
            result = source.Substring(0, index + 1);

        return result.TrimEnd('\0').Trim();
    }

    public bool isRecvEnd()
    {
        return memStream.Position == memStream.Length;
    }
    
    public Int32 ReadSize()
    {
        return (int)memStream.Position;
    }

    public Int32 RecvSize()
    {
        return (int)memStream.Length;
    }

}
