// Stand-in for the game and match servers: MyClub versus (action): the queue pairs a club with another account's club, the match room enters both clubs, and the match's end pays it and moves both clubs' versus points and records on.
using System;
using System.Collections.Generic;
using System.Linq;
using Net;

namespace GameServer
{
	public static partial class Handlers
	{
		#region Entry
		/// <summary>
		/// E_NETOWRKMATCH_MATCH_ENTER as GProtocol.OnRecv_E_NETOWRKMATCH_MATCH_ENTER_MYCLUB reads it:
		/// two bytes, the innings (1, 4, 9; 0 tie break), two bytes, the setting, stadium, weather
		/// and time, two bytes, the inning to start in, a byte, the match status; both clubs away
		/// first, their players, no changes or season records, their staff, no recent matches, no
		/// play pattern and no situation.
		/// </summary>
		static void WriteVersusEnter(PacketWriter w, Session s, Account away, Account home, byte innings)
		{
			w.Serialize((byte)0);
			w.Serialize((byte)0);
			w.Serialize(innings);
			w.Serialize((byte)0);
			w.Serialize((byte)0);
			w.Serialize(0);
			w.Serialize(StadiumOf(s, ClubTeamTID(s, home)));
			w.Serialize(1);
			w.Serialize(1);
			w.Serialize((byte)0);
			w.Serialize((byte)0);
			w.Serialize((byte)1);
			w.Serialize((byte)0);
			w.Serialize((byte)Match.MatchStatus.Init);
			WriteVersusClub(w, s, away);
			WriteVersusClub(w, s, home);
			WriteMatchPlayers(w, ClubLineup(away), true);
			WriteMatchPlayers(w, ClubLineup(home), true);
			for (int i = 0; i < 6; i++)
				w.Serialize((byte)0);
			WriteMatchStaff(w, away.staff);
			WriteMatchStaff(w, home.staff);
			for (int i = 0; i < 5; i++)
				w.Serialize((byte)0);
		}

		/// <summary>
		/// One club: account, name, team, uniform, equipped outfield item, team, infield item,
		/// emblem, country, starter slot, a byte, action wins and losses.
		/// </summary>
		static void WriteVersusClub(PacketWriter w, Session s, Account a)
		{
			List<MatchRecord> games = a.versusHistory.Where(m => m.type == VERSUS_ACTION).ToList();
			w.Serialize(a.accountID);
			w.Serialize(a.name);
			w.Serialize(ClubTeamTID(s, a));
			w.Serialize(ItemTID(a, a.uniformUID));
			w.Serialize(0);
			w.Serialize(ClubTeamTID(s, a));
			w.Serialize(0);
			w.Serialize(a.emblemTID);
			w.Serialize((byte)0);
			w.Serialize(Starter(ClubLineup(a)));
			w.Serialize((byte)0);
			w.Serialize(games.Count(m => m.result == 0));
			w.Serialize(games.Count(m => m.result == 1));
		}
		#endregion

		#region End
		/// <summary>
		/// The versus match is over with these runs of the account (s is its game connection) and
		/// of the other club: both clubs keep it in their records and points, the account is paid.
		/// E_NETWORKMATCH_MATCH_END_MYCLUB: account exp, versus points, mastery, gold, the reward,
		/// each lineup card's exp.
		/// </summary>
		static void EndVersusMatch(Session s, Account other, byte field, short score, short opScore)
		{
			Account a = s.account;
			MatchRecord m = Record(s, VERSUS_ACTION, field, ClubTeamTID(s, other), other.name, score, opScore);
			a.versusHistory.Add(m);
			other.versusHistory.Add(new MatchRecord
			{
				type = VERSUS_ACTION,
				field = (byte)(1 - field),
				teamTID = m.opTeamTID,
				opTeamTID = m.teamTID,
				opName = a.name,
				score = opScore,
				opScore = score,
				result = ResultOf(opScore, score),
				point = m.result == 1 ? VERSUS_WIN_POINT : m.result == 0 ? VERSUS_LOSE_POINT : 0,
				date = m.date,
			});
			int exp, gold;
			PayMatch(s, a, m.result, out exp, out gold);
			s.Event(PROTOCOL_TYPE.E_NETWORKMATCH_MATCH_END_MYCLUB, w =>
			{
				w.Serialize((long)a.exp);
				w.Serialize(VersusPoint(a));
				w.Serialize(0);
				w.Serialize(a.gold);
				WriteMatchReward(w, exp, gold);
				WriteCardExp(w, ClubLineup(a), exp, false);
			});
		}
		#endregion
	}
}
