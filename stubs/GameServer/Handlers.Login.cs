// Stand-in for the game server: login and the account load that follows it.
using System.Linq;
using Net;

namespace GameServer
{
	/// <summary>
	/// Each public static method answers the request it is named after (see Server); the bodies
	/// are written in the order the client's reader for the answer reads them.
	/// </summary>
	public static partial class Handlers
	{
		/// <summary>
		/// R_ACCOUNT_LOGIN(string deviceID): the account, then E_LOAD_GAMEINFO, E_LOAD_ITEMINFO,
		/// N_ACCOUNT_ENTER_EMBLEM and N_ACCOUNT_ENTER_SKIN, read by LoginSceneProtocol.
		/// </summary>
		public static void R_ACCOUNT_LOGIN(Session s, PacketRead r)
		{
			string deviceID = r.ReadString();
			bool created;
			Account a = s.owner.accounts.Login(deviceID, out created);
			s.account = a;

			s.Answer(PROTOCOL_TYPE.A_ACCOUNT_LOGIN, w =>
			{
				w.Serialize(a.accountID);
				w.Serialize(a.name);
				w.Serialize((long)a.exp);
				w.Serialize(a.groupTID);
				w.Serialize(a.emblemTID);
				w.Serialize(a.skinTID);
				w.Serialize((byte)(created ? 1 : 0));
				w.Serialize(a.gold);
				w.Serialize(a.cash);
				w.Serialize(a.mileage);
			});

			s.Event(PROTOCOL_TYPE.E_LOAD_GAMEINFO, w => w.Serialize((byte)(a.myClubCreated ? 1 : 0)));
			s.Event(PROTOCOL_TYPE.E_LOAD_ITEMINFO, w => WriteItemInfo(w, a));
			s.Event(PROTOCOL_TYPE.N_ACCOUNT_ENTER_EMBLEM, w => WriteOwned(w, a.emblems, a.emblemTID));
			s.Event(PROTOCOL_TYPE.N_ACCOUNT_ENTER_SKIN, w => WriteOwned(w, a.skins, a.skinTID));
			s.Event(PROTOCOL_TYPE.E_PROGRESS_MISSION_GROW, w => WriteGrowth(w, a));
		}

		/// <summary>
		/// GProtocol.OnRead_A_ITEM_INFO: byte count, then uid, tid, count, remain time, proficiency.
		/// </summary>
		static void WriteItemInfo(PacketWriter w, Account a)
		{
			w.Serialize((byte)a.items.Count);
			foreach (Item item in a.items)
			{
				w.Serialize(item.uid);
				w.Serialize(item.tid);
				w.Serialize(item.count);
				w.Serialize(0);
				w.Serialize(0);
			}
		}

		/// <summary>
		/// GProtocol.OnRead_A_EMBLEM_INFO / OnRead_A_UISKIN_INFO: byte count, then tid, new, in use,
		/// Int16 rest time, buy price.
		/// </summary>
		static void WriteOwned(PacketWriter w, System.Collections.Generic.List<int> tids, int inUse)
		{
			w.Serialize((byte)tids.Count);
			foreach (int tid in tids)
			{
				w.Serialize(tid);
				w.Serialize((byte)0);
				w.Serialize((byte)(tid == inUse ? 1 : 0));
				w.Serialize((short)0);
				w.Serialize(0);
			}
		}

		/// <summary>
		/// The game's accounts, best level and experience first, as rankings list them.
		/// </summary>
		static Account[] Ranking(Session s)
		{
			return s.owner.accounts.all.OrderByDescending(x => x.level).ThenByDescending(x => x.exp).ThenBy(x => x.accountID).ToArray();
		}

		static int RankOf(Session s, Account a)
		{
			return System.Array.IndexOf(Ranking(s), a) + 1;
		}
	}
}
