using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using UnityEngine;
using Net;

/// <summary>
/// The client's TCP connections, one per SERVER_TYPE. Every packet is a header of
/// NetworkConstants.HEADER_SIZE bytes (UInt16 packet size including the header, UInt16 packet
/// type, UInt16 sequence, byte PACKET_ENCRYPT_TYPE, byte reserved) followed by the body.
/// Sends queued by PacketWriter go out, and answers read by each connection's thread are handed to
/// the registered callbacks, on the frame loop (Update, driven by NetworkUpdater).
/// </summary>
public class NetworkManager : Singleton<NetworkManager>
{
	class Connection
	{
		public ConnectAddress address = new ConnectAddress();
		public TcpClient client;
		public NetworkStream stream;
		public NetworkCallBack.OnConnectResult onConnect;
		public Queue<NetworkSend> sendQ = new Queue<NetworkSend>();
		public UInt16 sequence;
	}

	Connection[] connections = new Connection[(int)SERVER_TYPE.SERVER_MAX];

	// Filled by the connection threads, emptied by Update.
	Queue<NetworkAction> actionQ = new Queue<NetworkAction>();

	NetworkCallBack.OnDisconnectResult onDisconnect;
	NetworkCallBack.OnRecvMessage onRecvMessage;
	NetworkCallBack.OnRecvMessageAx onRecvMessageAx;
	NetworkCallBack.OnRecvMessageChx onRecvMessageChx;
	NetworkCallBack.OnRecvMessageCx onRecvMessageCx;

	public NetworkManager()
	{
		for (int i = 0; i < connections.Length; ++i)
			connections[i] = new Connection();
	}

	public void Initialize(NetworkCallBack.OnDisconnectResult _onDisconnect)
	{
		onDisconnect = _onDisconnect;
		NetworkUpdater.Create();
	}

	public void UpdateAddress(SERVER_TYPE serverType, string ip, int port)
	{
		ConnectAddress address = connections[(int)serverType].address;
		address.IPAddress = ip;
		address.Port = (UInt16)port;
	}

	/// <summary>
	/// Connects in the background to the address last set by UpdateAddress; onConnect gets the
	/// outcome on the frame loop. An open connection of that type is closed first.
	/// </summary>
	public void ConnectToServerEx(NetworkCallBack.OnConnectResult onConnect, SERVER_TYPE serverType)
	{
		Disconnect(serverType);

		Connection conn = connections[(int)serverType];
		conn.onConnect = onConnect;
		conn.sequence = 0;

		TcpClient client = new TcpClient();
		conn.client = client;
		string ip = conn.address.IPAddress;
		int port = conn.address.Port;

		Thread thread = new Thread(() => ConnectAndReceive(conn, client, serverType, ip, port));
		thread.IsBackground = true;
		thread.Start();
	}

	public bool IsConnected(SERVER_TYPE serverType)
	{
		Connection conn = connections[(int)serverType];
		return null != conn.client && null != conn.stream && conn.client.Connected;
	}

	/// <summary>
	/// Closes the connection; its thread ends without reporting a disconnect. Requests still
	/// queued are not sent, and let go of their locks.
	/// </summary>
	public void Disconnect(SERVER_TYPE serverType)
	{
		Connection conn = connections[(int)serverType];
		TcpClient client = conn.client;
		conn.client = null;
		conn.stream = null;
		foreach (NetworkSend send in conn.sendQ)
			NotSent(serverType, send.packetType);
		conn.sendQ.Clear();
		if (null != client)
			client.Close();
	}

	public PacketWriter PacketEx(PROTOCOL_TYPE pType, PACKET_ENCRYPT_TYPE eNC = PACKET_ENCRYPT_TYPE.pET_NONE)
	{
		return PacketEx((UInt16)pType, eNC);
	}

	public PacketWriter PacketEx(PROTOCOL_TYPE_AX pType, PACKET_ENCRYPT_TYPE eNC = PACKET_ENCRYPT_TYPE.pET_NONE)
	{
		return PacketEx((UInt16)pType, eNC);
	}

	public PacketWriter PacketEx(PROTOCOL_TYPE_CHX pType, PACKET_ENCRYPT_TYPE eNC = PACKET_ENCRYPT_TYPE.pET_NONE)
	{
		return PacketEx((UInt16)pType, eNC);
	}

	PacketWriter PacketEx(UInt16 pType, PACKET_ENCRYPT_TYPE eNC)
	{
		PacketWriter writer = new PacketWriter(this, NetworkConstants.DEFAULT_BUFFER_SIZE);
		writer._HeaderEx(pType, eNC);
		return writer;
	}

	/// <summary>
	/// Each family of answers goes to the one callback last registered for it.
	/// </summary>
	public void RegistRecvCallback(NetworkCallBack.OnRecvMessage callback) { onRecvMessage = callback; }
	public void RegistRecvCallback(NetworkCallBack.OnRecvMessageAx callback) { onRecvMessageAx = callback; }
	public void RegistRecvCallback(NetworkCallBack.OnRecvMessageChx callback) { onRecvMessageChx = callback; }
	public void RegistRecvCallback(NetworkCallBack.OnRecvMessageCx callback) { onRecvMessageCx = callback; }

	/// <summary>
	/// Queues the first size bytes of the stream as one packet for the server; false when that
	/// server is not connected, and the request is not left locked or waiting.
	/// </summary>
	public bool AppendNetworkSendQ(UInt16 packetType, PACKET_ENCRYPT_TYPE eNC, MemoryStream stream, UInt16 size, bool bSystem, SERVER_TYPE serverType)
	{
		if (false == IsConnected(serverType))
		{
			Debug.LogErrorFormat("[NETWORK] {0} is not connected, packet {1} not sent", serverType, packetType);
			NotSent(serverType, packetType);
			return false;
		}

		NetworkSend send = new NetworkSend(size);
		Buffer.BlockCopy(stream.GetBuffer(), 0, send._buff, 0, size);
		send.packetType = packetType;
		send.eENC = eNC;
		send.serverType = serverType;
		connections[(int)serverType].sendQ.Enqueue(send);
		return true;
	}

	/// <summary>
	/// One frame: writes the queued packets, then hands every connect result, disconnect and
	/// answer that arrived to its callback.
	/// </summary>
	public void Update()
	{
		for (int i = 0; i < connections.Length; ++i)
			FlushSendQ(connections[i]);

		while (true)
		{
			NetworkAction action;
			lock (actionQ)
			{
				if (actionQ.Count == 0)
					break;
				action = actionQ.Dequeue();
			}
			Dispatch(action);
		}
	}

	void FlushSendQ(Connection conn)
	{
		while (conn.sendQ.Count > 0 && null != conn.stream)
		{
			NetworkSend send = conn.sendQ.Dequeue();
			byte[] body = (send.eENC == PACKET_ENCRYPT_TYPE.pET_AES) ? Packet.Encrypt(send._buff) : send._buff;
			byte[] packet = new byte[NetworkConstants.HEADER_SIZE + body.Length];
			WriteHeader(packet, (UInt16)packet.Length, send.packetType, conn.sequence, send.eENC);
			Buffer.BlockCopy(body, 0, packet, NetworkConstants.HEADER_SIZE, body.Length);
			conn.sequence = (UInt16)((conn.sequence + 1) % NetworkConstants.MAX_PACKET_SEQUENCE);

			try
			{
				conn.stream.Write(packet, 0, packet.Length);
			}
			catch (Exception e)
			{
				Debug.LogErrorFormat("[NETWORK] {0} send failed: {1}", send.serverType, e.Message);
				NotSent(send.serverType, send.packetType);
				return;
			}
		}
	}

	// The request's answer never comes: its lock and the waiting mark are let go.
	static void NotSent(SERVER_TYPE serverType, UInt16 packetType)
	{
		PacketChecker.Unlock(serverType, packetType);
		WaitingUI.Active(false);
	}

	static void WriteHeader(byte[] packet, UInt16 size, UInt16 packetType, UInt16 sequence, PACKET_ENCRYPT_TYPE eNC)
	{
		BitConverter.TryWriteBytes(new Span<byte>(packet, 0, 2), size);
		BitConverter.TryWriteBytes(new Span<byte>(packet, 2, 2), packetType);
		BitConverter.TryWriteBytes(new Span<byte>(packet, 4, 2), sequence);
		packet[6] = (byte)eNC;
		packet[7] = 0;
	}

	void Dispatch(NetworkAction action)
	{
		Connection conn = connections[(int)action.ServerType];
		switch (action.eAction)
		{
		case NETWORK_ACTION.CONNECT:
			if (null != conn.onConnect)
				conn.onConnect(new NetworkResult(action.bResult, action.ServerType));
			break;

		case NETWORK_ACTION.DISCONNECT:
			if (null != onDisconnect)
				onDisconnect(new NetworkResult(action.bResult, action.ServerType));
			break;

		case NETWORK_ACTION.RECV:
			PacketRead reader = new PacketRead(action);
			switch (action.ServerType)
			{
			case SERVER_TYPE.ASERVER:
				if (null != onRecvMessageAx)
					onRecvMessageAx((PROTOCOL_TYPE_AX)action.packetType, reader);
				break;
			case SERVER_TYPE.CHAMPSERVER:
				if (null != onRecvMessageChx)
					onRecvMessageChx((PROTOCOL_TYPE_CHX)action.packetType, reader);
				break;
			case SERVER_TYPE.CSERVER:
				if (null != onRecvMessageCx)
					onRecvMessageCx((PROTOCOL_TYPE_CX)action.packetType, reader);
				break;
			default:
				if (null != onRecvMessage)
					onRecvMessage((PROTOCOL_TYPE)action.packetType, reader);
				break;
			}
			break;
		}
	}

	void Enqueue(NETWORK_ACTION eAction, SERVER_TYPE serverType, bool bResult, UInt16 packetType = 0, byte[] buff = null)
	{
		NetworkAction action = new NetworkAction();
		action.eAction = eAction;
		action.ServerType = serverType;
		action.bResult = bResult;
		action.packetType = packetType;
		action._buff = buff;
		lock (actionQ)
			actionQ.Enqueue(action);
	}

	/// <summary>
	/// Connection thread: connects, reports it, then reads packets until the connection closes.
	/// A close the client did not ask for is reported as a disconnect.
	/// </summary>
	void ConnectAndReceive(Connection conn, TcpClient client, SERVER_TYPE serverType, string ip, int port)
	{
		NetworkStream stream;
		try
		{
			client.Connect(ip, port);
			client.NoDelay = true;
			stream = client.GetStream();
		}
		catch (Exception e)
		{
			Debug.LogErrorFormat("[NETWORK] {0} connect to {1}:{2} failed: {3}", serverType, ip, port, e.Message);
			if (conn.client == client)
				conn.client = null;
			Enqueue(NETWORK_ACTION.CONNECT, serverType, false);
			return;
		}

		if (conn.client != client)
		{
			client.Close();
			return;
		}
		conn.stream = stream;
		Enqueue(NETWORK_ACTION.CONNECT, serverType, true);

		byte[] header = new byte[NetworkConstants.HEADER_SIZE];
		try
		{
			while (ReadFull(stream, header, header.Length))
			{
				UInt16 size = BitConverter.ToUInt16(header, 0);
				UInt16 packetType = BitConverter.ToUInt16(header, 2);
				PACKET_ENCRYPT_TYPE eNC = (PACKET_ENCRYPT_TYPE)header[6];

				byte[] body = new byte[size - NetworkConstants.HEADER_SIZE];
				if (false == ReadFull(stream, body, body.Length))
					break;
				if (eNC == PACKET_ENCRYPT_TYPE.pET_AES)
					body = Packet.Decrypt(body);

				Enqueue(NETWORK_ACTION.RECV, serverType, true, packetType, body);
			}
		}
		catch (Exception)
		{
		}

		// Still the current connection: the server closed it.
		if (conn.client == client)
		{
			conn.client = null;
			conn.stream = null;
			client.Close();
			Enqueue(NETWORK_ACTION.DISCONNECT, serverType, true);
		}
	}

	static bool ReadFull(NetworkStream stream, byte[] buff, int count)
	{
		int read = 0;
		while (read < count)
		{
			int n = stream.Read(buff, read, count - read);
			if (n <= 0)
				return false;
			read += n;
		}
		return true;
	}
}
