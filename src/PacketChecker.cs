using System.Collections.Generic;

/// <summary>
/// Holds the request types that are waiting for their answer, one key per server type and
/// protocol type; Packet takes and releases them.
/// </summary>
public static class PacketChecker
{
	static HashSet<int> locks = new HashSet<int>();

	public static bool Lock(SERVER_TYPE serverType, int protocol)
	{
		return locks.Add(Key(serverType, protocol));
	}

	public static void Unlock(SERVER_TYPE serverType, int protocol)
	{
		locks.Remove(Key(serverType, protocol));
	}

	public static bool IsLock(SERVER_TYPE serverType, int protocol)
	{
		return locks.Contains(Key(serverType, protocol));
	}

	/// <summary>
	/// Frees every request type, e.g. when a new session starts.
	/// </summary>
	public static void UnlockAll()
	{
		locks.Clear();
	}

	static int Key(SERVER_TYPE serverType, int protocol)
	{
		return ((int)serverType << 16) | (protocol & 0xFFFF);
	}
}
