// Stand-in for the game and match servers: MyClub versus (action): the queue pairs a club at once with another account's club in the match room (Handlers.NetMatch), the room enters both clubs, and the match's end pays it and moves both clubs' versus points and records, and the player's cards' records, on.
using System;
using System.Collections.Generic;
using System.Linq;
using Net;

namespace GameServer
{
	public static partial class Handlers
	{
		#region Queue
		/// <summary>
		/// R_VERSUS_ACTION_Q_JOIN(byte innings, byte try): the club is paired at once with another
		/// account's club and plays away, the innings asked (1, 4 or 9); with no other club it
		/// waits in the queue, and the client may cancel.
		/// </summary>
		public static void R_VERSUS_ACTION_Q_JOIN(Session s, PacketRead r)
		{
			byte innings = r.ReadByte();
			r.ReadByte();
			Account a = s.account;
			Account other = s.owner.accounts.all.FirstOrDefault(x => x != a && x.myClubCreated && x.cards.Any(c => c.inLineup));
			s.Answer(PROTOCOL_TYPE.A_VERSUS_ACTION_Q_JOIN);
			if (other == null)
				return;

			NetMatch m = new NetMatch { mode = MATCHING_MODE.MY_CLUB, opponent = other, side = 0, rule = (byte)(innings == 1 || innings == 4 ? innings : 9) };
			m.teams[0] = VersusTeam(s, a);
			m.teams[1] = VersusTeam(s, other);
			m.stadiumTID = StadiumOf(s, m.teams[1].teamTID);
			m.writeEnter = WriteVersusEnter;
			m.onEnd = EndVersusMatch;
			BeginNetMatch(s, m);
		}

		static NetTeam VersusTeam(Session s, Account a)
		{
			List<Card> lineup = ClubLineup(a);
			return new NetTeam { userID = a.accountID, name = a.name, teamTID = ClubTeamTID(s, a), uniformTID = ItemTID(a, a.uniformUID), emblemTID = a.emblemTID, starter = Starter(lineup), lineup = lineup };
		}
		#endregion

		#region Entry
		/// <summary>
		/// E_NETOWRKMATCH_MATCH_ENTER as GProtocol.OnRecv_E_NETOWRKMATCH_MATCH_ENTER_MYCLUB reads it:
		/// two bytes, the innings, two bytes, the setting, stadium, weather and time, two bytes, the
		/// inning to start in, a byte, the match status; both clubs away first (account, name, team,
		/// uniform, outfield item, team, infield item, emblem, country, starter, a byte, action wins
		/// and losses), their players, no changes or season records, their staff, no recent
		/// matches, no play pattern and no situation.
		/// </summary>
		static void WriteVersusEnter(PacketWriter w, NetMatch m)
		{
			WriteEnterHeader(w, m);
			Account[] clubs = { m.side == 0 ? m.game.account : m.opponent, m.side == 0 ? m.opponent : m.game.account };
			for (int i = 0; i < 2; i++)
			{
				List<MatchRecord> games = clubs[i].versusHistory.Where(x => x.type == VERSUS_ACTION).ToList();
				w.Serialize(m.teams[i].userID);
				w.Serialize(m.teams[i].name);
				w.Serialize(m.teams[i].teamTID);
				w.Serialize(m.teams[i].uniformTID);
				w.Serialize(0);
				w.Serialize(m.teams[i].teamTID);
				w.Serialize(0);
				w.Serialize(m.teams[i].emblemTID);
				w.Serialize((byte)0);
				w.Serialize(m.teams[i].starter);
				w.Serialize((byte)0);
				w.Serialize(games.Count(x => x.result == 0));
				w.Serialize(games.Count(x => x.result == 1));
			}
			foreach (NetTeam team in m.teams)
				WriteMatchPlayers(w, team.lineup, true);
			for (int i = 0; i < 6; i++)
				w.Serialize((byte)0);	// changes, season records
			foreach (Account club in clubs)
				WriteMatchStaff(w, club.staff);
			for (int i = 0; i < 5; i++)
				w.Serialize((byte)0);	// recent matches, play pattern, situations
		}
		#endregion

		#region End
		/// <summary>
		/// The match's result goes into both clubs' action records and points, the reported records
		/// of the player's side (by card TID) into his cards', and the player is paid.
		/// E_NETWORKMATCH_MATCH_END_MYCLUB: account exp, versus points, mastery, gold, the
		/// reward, each lineup card's exp.
		/// </summary>
		static void EndVersusMatch(NetMatch m)
		{
			Session s = m.game;
			Account a = s.account;
			MatchRecord mine = Record(s, VERSUS_ACTION, m.side, m.theirs.teamTID, m.theirs.name, (short)m.Runs(m.side), (short)m.Runs(1 - m.side));
			a.versusHistory.Add(mine);
			m.opponent.versusHistory.Add(new MatchRecord
			{
				type = VERSUS_ACTION,
				field = (byte)(1 - m.side),
				teamTID = m.theirs.teamTID,
				opTeamTID = m.mine.teamTID,
				opName = a.name,
				score = mine.opScore,
				opScore = mine.score,
				result = ResultOf(mine.opScore, mine.score),
				point = mine.result == 1 ? VERSUS_WIN_POINT : mine.result == 0 ? VERSUS_LOSE_POINT : 0,
				date = mine.date,
			});
			foreach (bool pitcher in new[] { true, false })
			{
				foreach (int[] record in m.records[m.side * 2 + (pitcher ? 0 : 1)])
				{
					Card c = a.cards.FirstOrDefault(x => x.tid == record[0]);
					if (null != c)
						CardCounts(a, VERSUS_ACTION, c.uid, pitcher)[record[1]] += record[2];
				}
			}
			int exp, gold;
			PayMatch(s, a, MainMenuEntryUI.Contents.MyClub, mine.result, false, out exp, out gold);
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
