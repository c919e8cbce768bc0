// Stand-in for the game server: one client connection, framed as the client's NetworkManager frames it.
using System;
using System.IO;
using System.Net.Sockets;
using Net;

namespace GameServer
{
	/// <summary>
	/// Packet header, NetworkConstants.HEADER_SIZE bytes: UInt16 size including the header,
	/// UInt16 type, UInt16 sequence, byte PACKET_ENCRYPT_TYPE, byte reserved.
	/// </summary>
	public class Session
	{
		Server server;
		TcpClient client;
		NetworkStream stream;
		readonly object sendLock = new object();

		public Account account;

		/// <summary>
		/// The match being played on this connection: the opponent, the account's side
		/// (FieldType: 0 away, 1 home) and the runs of each half inning the turn ends reported
		/// (key inning * 2 + 0 top / 1 bottom).
		/// </summary>
		public int matchOpTeamTID;
		public byte matchField;
		public System.Collections.Generic.Dictionary<int, int> inningRuns = new System.Collections.Generic.Dictionary<int, int>();

		/// <summary>
		/// The player-against-player match a match-room connection joined (Handlers.NetMatch).
		/// </summary>
		public NetMatch netMatch;

		/// <summary>
		/// What follows the client's closing of this connection (a match room's: the mode's end).
		/// </summary>
		public Action onClosed;

		/// <summary>
		/// The championship room a championship-server connection joined.
		/// </summary>
		public int champRoomID;

		public Session(Server server, TcpClient client)
		{
			this.server = server;
			this.client = client;
			stream = client.GetStream();
		}

		public Server owner { get { return server; } }

		public void Run()
		{
			byte[] header = new byte[NetworkConstants.HEADER_SIZE];
			try
			{
				while (ReadFull(header))
				{
					ushort size = BitConverter.ToUInt16(header, 0);
					ushort type = BitConverter.ToUInt16(header, 2);
					PACKET_ENCRYPT_TYPE enc = (PACKET_ENCRYPT_TYPE)header[6];
					byte[] body = new byte[size - NetworkConstants.HEADER_SIZE];
					if (!ReadFull(body))
						break;
					if (enc == PACKET_ENCRYPT_TYPE.pET_AES)
						body = Packet.Decrypt(body);

					server.Dispatch(this, type, body);
				}
			}
			catch (IOException)
			{
			}
			catch (ObjectDisposedException)
			{
			}
			Close();
			server.Remove(this);
			if (null != onClosed)
				lock (server.stateLock)
					onClosed();
		}

		bool ReadFull(byte[] buff)
		{
			int read = 0;
			while (read < buff.Length)
			{
				int n = stream.Read(buff, read, buff.Length - read);
				if (n <= 0)
					return false;
				read += n;
			}
			return true;
		}

		public void Close()
		{
			client.Close();
		}

		/// <summary>
		/// Sends one packet whose body the callback writes with the game's PacketWriter.
		/// </summary>
		public void Send(ushort type, Action<PacketWriter> body)
		{
			MemoryStream ms = new MemoryStream();
			PacketWriter writer = new PacketWriter(null, ms);
			body?.Invoke(writer);
			writer._Body.Flush();

			int size = NetworkConstants.HEADER_SIZE + (int)ms.Length;
			byte[] packet = new byte[size];
			BitConverter.TryWriteBytes(new Span<byte>(packet, 0, 2), (ushort)size);
			BitConverter.TryWriteBytes(new Span<byte>(packet, 2, 2), type);
			Buffer.BlockCopy(ms.GetBuffer(), 0, packet, NetworkConstants.HEADER_SIZE, (int)ms.Length);

			lock (sendLock)
			{
				try
				{
					stream.Write(packet, 0, packet.Length);
				}
				catch (Exception e)
				{
					Console.WriteLine("[GameServer] send {0} failed: {1}", Server.ProtocolName(type), e.Message);
				}
			}
		}

		/// <summary>
		/// An answer: the result code (Int16) first, then the fields, written only when the code
		/// is a success (below 10000) as the client's readers read them.
		/// </summary>
		public void Answer(PROTOCOL_TYPE type, ReturnCode code, Action<PacketWriter> body = null)
		{
			Answer((ushort)type, code, body);
		}

		public void Answer(PROTOCOL_TYPE type, Action<PacketWriter> body = null)
		{
			Answer((ushort)type, ReturnCode.S_SUCCESS, body);
		}

		public void Answer(PROTOCOL_TYPE_AX type, ReturnCode code, Action<PacketWriter> body = null)
		{
			Answer((ushort)type, code, body);
		}

		public void Answer(PROTOCOL_TYPE_CHX type, ReturnCode code, Action<PacketWriter> body = null)
		{
			Answer((ushort)type, code, body);
		}

		public void Answer(PROTOCOL_TYPE_CHX type, Action<PacketWriter> body = null)
		{
			Answer((ushort)type, ReturnCode.S_SUCCESS, body);
		}

		void Answer(ushort type, ReturnCode code, Action<PacketWriter> body)
		{
			Send(type, w =>
			{
				w.Serialize((ushort)code);
				if ((ushort)code < 10000)
					body?.Invoke(w);
			});
		}

		public void Event(PROTOCOL_TYPE type, Action<PacketWriter> body)
		{
			Send((ushort)type, body);
		}
	}
}
