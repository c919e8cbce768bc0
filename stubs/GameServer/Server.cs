// Stand-in for the game server: a TCP listener on 127.0.0.1 that answers every request the client sends.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using Net;

namespace GameServer
{
	/// <summary>
	/// One listener serves every SERVER_TYPE the client connects to (game, match room,
	/// championship): their protocol numbers do not overlap, so a packet's type says which it is.
	/// Each request goes to the handler method named after it (Handlers.R_ACCOUNT_LOGIN, ...); a
	/// request with no handler gets its answer with the error code E_UNKNOWN_REQUEST.
	/// </summary>
	public class Server
	{
		public const ushort E_UNKNOWN_REQUEST = 19999;
		public const ushort E_NOT_LOGGED_IN = 19998;
		public const ushort E_BAD_REQUEST = 19997;

		// Requests a connection may send before it has an account.
		static readonly string[] withoutLogin = { "R_ACCOUNT_LOGIN", "AX_R_USER_JOIN", "CHX_R_USER_JOIN" };

		public delegate void Handler(Session session, PacketRead reader);

		TcpListener listener;
		Thread acceptThread;
		List<Session> sessions = new List<Session>();
		Dictionary<int, Handler> handlers = new Dictionary<int, Handler>();

		public AccountStore accounts { get; private set; }
		public int port { get; private set; }
		/// <summary>
		/// The address the listener is bound to: the match room's address the client is sent.
		/// </summary>
		public string address { get; private set; }

		/// <summary>
		/// The player-against-player matches paired and not yet over, by game number.
		/// </summary>
		public readonly Dictionary<int, NetMatch> netMatches = new Dictionary<int, NetMatch>();
		public int lastGameNo;

		// The hour of the server's day (today mode's match times go by it): the wall clock, moved by clockShift.
		public TimeSpan clockShift;
		public DateTime now { get { return DateTime.Now + clockShift; } }

		// Handlers run one at a time, so they share the account state without further locking.
		public readonly object stateLock = new object();

		public Server() : this(Path.Combine(AppContext.BaseDirectory, "accounts.json")) { }

		public Server(string accountsPath)
		{
			accounts = new AccountStore(accountsPath);

			foreach (MethodInfo method in typeof(Handlers).GetMethods(BindingFlags.Public | BindingFlags.Static))
			{
				int type = ProtocolNumber(method.Name);
				if (type >= 0)
					handlers[type] = (Handler)Delegate.CreateDelegate(typeof(Handler), method);
			}

			foreach (string name in Handlers.ResultOnly)
			{
				ushort answer = (ushort)AnswerOf(name);
				handlers[ProtocolNumber(name)] = (s, r) => s.Send(answer, w => w.Serialize((ushort)ReturnCode.S_SUCCESS));
			}
		}

		/// <summary>
		/// Listens on 127.0.0.1:port (0 picks a free port) and returns the port bound.
		/// </summary>
		public int Start(int port)
		{
			listener = new TcpListener(IPAddress.Loopback, port);
			listener.Start();
			this.port = ((IPEndPoint)listener.LocalEndpoint).Port;
			this.address = ((IPEndPoint)listener.LocalEndpoint).Address.ToString();

			acceptThread = new Thread(AcceptLoop) { IsBackground = true, Name = "GameServer.Accept" };
			acceptThread.Start();
			return this.port;
		}

		public void Stop()
		{
			listener.Stop();
			lock (sessions)
			{
				foreach (Session s in sessions)
					s.Close();
				sessions.Clear();
			}
		}

		void AcceptLoop()
		{
			while (true)
			{
				TcpClient client;
				try
				{
					client = listener.AcceptTcpClient();
				}
				catch (Exception)
				{
					return;
				}

				Session session = new Session(this, client);
				lock (sessions)
					sessions.Add(session);
				new Thread(session.Run) { IsBackground = true, Name = "GameServer.Session" }.Start();
			}
		}

		public void Remove(Session session)
		{
			lock (sessions)
				sessions.Remove(session);
		}

		public List<Session> Sessions()
		{
			lock (sessions)
				return new List<Session>(sessions);
		}

		public void Dispatch(Session session, ushort type, byte[] body)
		{
			lock (stateLock)
			{
				string name = ProtocolName(type);
				Handler handler;
				handlers.TryGetValue(type, out handler);
				ushort code = handler == null ? E_UNKNOWN_REQUEST : E_NOT_LOGGED_IN;
				if (handler != null && (session.account != null || Array.IndexOf(withoutLogin, name) >= 0))
				{
					try
					{
						handler(session, new PacketRead(body));
						return;
					}
					catch (Exception e)
					{
						Console.WriteLine("[GameServer] {0} failed: {1}", name, e.Message);
						code = E_BAD_REQUEST;
					}
				}

				int answer = AnswerOf(name);
				if (answer >= 0)
				{
					Console.WriteLine("[GameServer] {0} not handled: answering {1} with error {2}", name, ProtocolName((ushort)answer), code);
					session.Send((ushort)answer, w => w.Serialize(code));
				}
				else
				{
					// Notices (N_) have no answer in the protocol; say so rather than drop them.
					Console.WriteLine("[GameServer] {0} ({1}) not handled, and it has no answer type", name ?? "unknown type", type);
				}
			}
		}

		/// <summary>
		/// The answer of a request: R_X is answered by A_X of the same enum; -1 for anything else.
		/// </summary>
		static int AnswerOf(string name)
		{
			if (name == null)
				return -1;
			string prefix = name.StartsWith("AX_") ? "AX_" : name.StartsWith("CHX_") ? "CHX_" : "";
			string bare = name.Substring(prefix.Length);
			return bare.StartsWith("R_") ? ProtocolNumber(prefix + "A_" + bare.Substring(2)) : -1;
		}

		/// <summary>
		/// Number of a protocol name in PROTOCOL_TYPE, PROTOCOL_TYPE_AX or PROTOCOL_TYPE_CHX; -1 if
		/// none has it. Names in the room and championship enums carry a prefix here (AX_, CHX_)
		/// so that R_USER_JOIN of each is told apart.
		/// </summary>
		public static int ProtocolNumber(string name)
		{
			PROTOCOL_TYPE g;
			PROTOCOL_TYPE_AX ax;
			PROTOCOL_TYPE_CHX chx;
			if (name.StartsWith("AX_") && Enum.TryParse(name.Substring(3), out ax))
				return (int)ax;
			if (name.StartsWith("CHX_") && Enum.TryParse(name.Substring(4), out chx))
				return (int)chx;
			if (Enum.TryParse(name, out g) && Enum.IsDefined(typeof(PROTOCOL_TYPE), g))
				return (int)g;
			return -1;
		}

		public static string ProtocolName(ushort type)
		{
			if (Enum.IsDefined(typeof(PROTOCOL_TYPE_AX), (int)type))
				return "AX_" + ((PROTOCOL_TYPE_AX)type).ToString();
			if (Enum.IsDefined(typeof(PROTOCOL_TYPE_CHX), (int)type))
				return "CHX_" + ((PROTOCOL_TYPE_CHX)type).ToString();
			if (Enum.IsDefined(typeof(PROTOCOL_TYPE), (int)type))
				return ((PROTOCOL_TYPE)type).ToString();
			return null;
		}
	}
}
