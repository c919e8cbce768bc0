using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

/// <summary>
/// Request locks (one request of a type in flight at a time: Lock before sending, Unlock in the
/// answer's reader) and the body encryption named by PACKET_ENCRYPT_TYPE.
/// </summary>
public static class Packet
{
	/// <summary>
	/// False when a request of this type is already waiting for its answer.
	/// </summary>
	public static bool Lock(Net.PROTOCOL_TYPE type) { return PacketChecker.Lock(SERVER_TYPE.GSERVER, (int)type); }
	public static bool Lock(Net.PROTOCOL_TYPE_AX type) { return PacketChecker.Lock(SERVER_TYPE.ASERVER, (int)type); }
	public static bool Lock(Net.PROTOCOL_TYPE_CHX type) { return PacketChecker.Lock(SERVER_TYPE.CHAMPSERVER, (int)type); }

	public static void Unlock(Net.PROTOCOL_TYPE type) { PacketChecker.Unlock(SERVER_TYPE.GSERVER, (int)type); }
	public static void Unlock(Net.PROTOCOL_TYPE_AX type) { PacketChecker.Unlock(SERVER_TYPE.ASERVER, (int)type); }
	public static void Unlock(Net.PROTOCOL_TYPE_CHX type) { PacketChecker.Unlock(SERVER_TYPE.CHAMPSERVER, (int)type); }

	public static bool IsLock(Net.PROTOCOL_TYPE type) { return PacketChecker.IsLock(SERVER_TYPE.GSERVER, (int)type); }
	public static bool IsLock(Net.PROTOCOL_TYPE_CHX type) { return PacketChecker.IsLock(SERVER_TYPE.CHAMPSERVER, (int)type); }

	/// <summary>
	/// pET_AES bodies: AES-CBC under a key derived from NetworkConstants.ConnectUUID, the random IV
	/// in front of the cipher text.
	/// </summary>
	public static byte[] Encrypt(byte[] body)
	{
		using (Aes aes = CreateAes())
		{
			aes.GenerateIV();
			using (ICryptoTransform enc = aes.CreateEncryptor())
			{
				byte[] cipher = enc.TransformFinalBlock(body, 0, body.Length);
				byte[] buff = new byte[aes.IV.Length + cipher.Length];
				Buffer.BlockCopy(aes.IV, 0, buff, 0, aes.IV.Length);
				Buffer.BlockCopy(cipher, 0, buff, aes.IV.Length, cipher.Length);
				return buff;
			}
		}
	}

	public static byte[] Decrypt(byte[] buff)
	{
		using (Aes aes = CreateAes())
		{
			byte[] iv = new byte[16];
			Buffer.BlockCopy(buff, 0, iv, 0, iv.Length);
			aes.IV = iv;
			using (ICryptoTransform dec = aes.CreateDecryptor())
			{
				return dec.TransformFinalBlock(buff, iv.Length, buff.Length - iv.Length);
			}
		}
	}

	static Aes CreateAes()
	{
		Aes aes = Aes.Create();
		aes.Key = SHA256.HashData(Encoding.ASCII.GetBytes(NetworkConstants.ConnectUUID));
		return aes;
	}
}
