/// <summary>
/// How a packet body travels; the value goes in the packet header.
/// </summary>
public enum PACKET_ENCRYPT_TYPE : byte
{
	pET_NONE = 0,
	pET_AES = 1,
}
