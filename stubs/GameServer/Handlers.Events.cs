// Stand-in for the game server: championship lobby, today mode, and joining the match-room and championship servers.
using System;
using System.Collections.Generic;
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
		/// GProtocol.OnRecv_A_CHAMP_OFFICIAL_INFO: whether the account entered one, the official
		/// championships, then the account's (empty) tryout summary.
		/// </summary>
		public static void R_CHAMP_OFFICIAL_INFO(Session s, PacketRead r)
		{
			List<Official> officials = s.owner.accounts.officials;
			foreach (Official o in officials)
				OfficialDue(s, o);
			s.Answer(PROTOCOL_TYPE.A_CHAMP_OFFICIAL_INFO, w =>
			{
				w.Serialize((byte)(officials.Any(o => o.members.Any(m => m.accountID == s.account.accountID)) ? 1 : 0));
				w.Serialize((byte)officials.Count);
				foreach (Official o in officials)
				{
					WriteOfficial(w, o);
					foreach (double t in o.times)
						w.Serialize(t);
				}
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
		/// An official championship as both the lobby list and the tryout info read it: tryout ID,
		/// its tournament room (0 before it has one), official, state, name, the round its room
		/// plays (1 before), entrants, options, no limits, fee, winner's reward, seconds left of
		/// the tryout (or the tournament).
		/// </summary>
		static void WriteOfficial(PacketWriter w, Official o)
		{
			w.Serialize(o.officialID);
			w.Serialize(o.room == null ? 0 : o.room.roomID);
			w.Serialize((byte)0);
			w.Serialize(o.state);
			w.Serialize(o.name);
			w.Serialize(o.room == null ? 1 : Math.Max(1, o.room.round));
			w.Serialize(o.members.Count);
			w.Serialize(o.maxMembers);
			w.Serialize(o.inningOption);
			w.Serialize(o.entryOption);
			w.Serialize(o.rosterOption);
			w.Serialize(0);
			w.Serialize(0);
			w.Serialize(0);
			w.Serialize(o.feeType);
			w.Serialize(o.fee);
			w.Serialize(o.rewardTID);
			w.Serialize(o.rewardValue);
			double end = o.times[o.state <= 3 ? 1 : 3];
			w.Serialize((int)Math.Max(0, (DateTime.FromOADate(end) - DateTime.Now).TotalSeconds));
		}

		/// <summary>
		/// Match-room server: R_USER_JOIN(ASCII device ID, int match): the connection takes that
		/// device's account and joins the match of that number (Handlers.NetMatch).
		/// </summary>
		public static void AX_R_USER_JOIN(Session s, PacketRead r)
		{
			string deviceID = r.ReadStringA();
			int gameNo = r.ReadInt32();
			s.account = s.owner.accounts.all.FirstOrDefault(a => a.deviceID == deviceID);
			s.Answer(PROTOCOL_TYPE_AX.A_USER_JOIN, s.account == null ? (ReturnCode)E_NO_SUCH_ACCOUNT : ReturnCode.S_SUCCESS);
			if (s.account != null)
				JoinNetMatch(s, gameNo);
		}

		/// <summary>
		/// Championship server: R_USER_JOIN(ASCII device ID, int room): the room joined (a waiting
		/// room begins at its start time, see StartOnTime).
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
			StartOnTime(s, FindRoom(s, room));
		}
	}
}
