// Stand-in for the game server: championship lobby, today mode, and joining the match-room and championship servers.
using System;
using System.Linq;
using Net;

namespace GameServer
{
	public static partial class Handlers
	{
		public static void R_CHAMP_LOBBY_INFO(Session s, PacketRead r)
		{
			s.Answer(PROTOCOL_TYPE.A_CHAMP_LOBBY_INFO);
		}

		/// <summary>
		/// The championship server's address: this same stand-in.
		/// </summary>
		public static void R_CHAMP_SERVER_CONFIG(Session s, PacketRead r)
		{
			s.Answer(PROTOCOL_TYPE.A_CHAMP_SERVER_CONFIG, w =>
			{
				w.SerializeA("127.0.0.1");
				w.Serialize((short)s.owner.port);
			});
		}

		/// <summary>
		/// GProtocol.OnRecv_A_CHAMP_OFFICIAL_INFO: not a participant, no official room running,
		/// then the account's (empty) tryout summary.
		/// </summary>
		public static void R_CHAMP_OFFICIAL_INFO(Session s, PacketRead r)
		{
			s.Answer(PROTOCOL_TYPE.A_CHAMP_OFFICIAL_INFO, w =>
			{
				w.Serialize((byte)0);
				w.Serialize((byte)0);
				w.Serialize(0);
				w.Serialize((byte)0);
				w.Serialize(0);
				w.Serialize(0);
				w.Serialize(0);
				w.Serialize(0);
				w.Serialize(0);
			});
		}

		/// <summary>
		/// Match-room server: R_USER_JOIN(ASCII device ID, int match): the connection takes that
		/// device's account.
		/// </summary>
		public static void AX_R_USER_JOIN(Session s, PacketRead r)
		{
			string deviceID = r.ReadStringA();
			r.ReadInt32();
			s.account = s.owner.accounts.all.FirstOrDefault(a => a.deviceID == deviceID);
			s.Answer(PROTOCOL_TYPE_AX.A_USER_JOIN, s.account == null ? (ReturnCode)E_NO_SUCH_ACCOUNT : ReturnCode.S_SUCCESS);
		}

		/// <summary>
		/// Championship server: R_USER_JOIN(ASCII device ID, int room): the room joined.
		/// </summary>
		public static void CHX_R_USER_JOIN(Session s, PacketRead r)
		{
			string deviceID = r.ReadStringA();
			int room = r.ReadInt32();
			s.account = s.owner.accounts.all.FirstOrDefault(a => a.deviceID == deviceID);
			if (s.account == null)
			{
				s.Answer(PROTOCOL_TYPE_CHX.A_USER_JOIN, (ReturnCode)E_NO_SUCH_ACCOUNT);
				return;
			}
			s.champRoomID = room;
			s.Answer(PROTOCOL_TYPE_CHX.A_USER_JOIN, w => w.Serialize(room));
		}
	}
}
