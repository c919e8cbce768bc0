// Stand-in for the match server: the match room the player-against-player modes share (pairing, the lineups, the entry with both teams, the reports of the match and its result).
using System;
using System.Collections.Generic;
using System.Linq;
using Net;

namespace GameServer
{
	/// <summary>
	/// One side of a match between players: the user, the team and its lineup (null until known).
	/// </summary>
	public class NetTeam
	{
		public int userID;
		public string name = "";
		public int teamTID;
		public int uniformTID;
		public int emblemTID = 1;
		public byte starter;
		public List<Card> lineup;
	}

	/// <summary>
	/// A match between the player and a seeded account, whose client never joins: the player's
	/// client plays that side with the match AI. It holds what the match room sent (the teams) and
	/// what the player's reports carried (runs of each half inning, records, decisions, situations),
	/// from which the result is ruled. A mode sets its hooks before Handlers.BeginNetMatch.
	/// </summary>
	public class NetMatch
	{
		public int gameNo;
		/// <summary>MATCHING_MODE of E_MATCH_MATCHING.</summary>
		public byte mode;
		/// <summary>The player's game-server connection (mode events go there) and match-room connection.</summary>
		public Session game;
		public Session room;
		public Account opponent;
		/// <summary>The player's side: 0 away, 1 home.</summary>
		public byte side;
		/// <summary>Innings as E_NETOWRKMATCH_MATCH_ENTER reads them: 1, 4, 9, or 0 for the tie-break.</summary>
		public byte rule = 9;
		public int stadiumTID;
		public int weatherTID = 1;
		public int timeTID = 1;
		/// <summary>Away, home.</summary>
		public NetTeam[] teams = { new NetTeam(), new NetTeam() };

		/// <summary>Runs of each half inning reported, key inning * 2 + InningType (0 top, 1 bottom).</summary>
		public SortedDictionary<int, int> inningRuns = new SortedDictionary<int, int>();
		/// <summary>Summed records [card, type, value] of away pitchers, away batters, home pitchers, home batters.</summary>
		public List<int[]>[] records = { new List<int[]>(), new List<int[]>(), new List<int[]>(), new List<int[]>() };
		public int winPitcher, losePitcher, savePitcher;
		/// <summary>Situations in order: card, inning, half, GameSituationType, position, index, overall, extra.</summary>
		public List<int[]> situations = new List<int[]>();
		public int pitches, hits;
		/// <summary>Reported MatchStatus.End: the match was played to its end.</summary>
		public bool over;

		/// <summary>Writes the mode's E_NETOWRKMATCH_MATCH_ENTER (the quick match's form by default).</summary>
		public Action<PacketWriter, NetMatch> writeEnter = Handlers.WriteQuickMatchEnter;
		/// <summary>Writes the mode's E_MATCH_GAME_RESULT (the form GProtocol.OnRead_E_MATCH_GAME_RESULT reads by default).</summary>
		public Action<PacketWriter, NetMatch> writeResult = Handlers.WriteGameResult;
		/// <summary>The mode's end once the result is sent: its E_NETWORKMATCH_MATCH_END_* with the rewards, the mode moved on.</summary>
		public Action<NetMatch> onEnd;

		public NetTeam mine { get { return teams[side]; } }
		public NetTeam theirs { get { return teams[1 - side]; } }

		/// <summary>Runs of a side (0 away, 1 home).</summary>
		public int Runs(int side)
		{
			return inningRuns.Where(x => x.Key % 2 == side).Sum(x => x.Value);
		}

		/// <summary>0 win, 1 loss, 2 draw for the player.</summary>
		public byte result { get { return Runs(side) > Runs(1 - side) ? (byte)0 : Runs(side) < Runs(1 - side) ? (byte)1 : (byte)2; } }
	}

	public static partial class Handlers
	{
		const int SITUATION_CHANGE_IN = 21;
		const int SITUATION_CHANGE_OUT = 22;

		#region Pairing
		/// <summary>
		/// Pairs the player at once: the match gets its game number and is kept for the match room,
		/// and the player's client is sent E_MATCH_MATCHING with the room's address (this server).
		/// The caller fills the match first: mode, opponent, sides, teams (a lineup left null is asked
		/// of the client with E_NETWORKMATCH_LOAD_USERLINEUP_DATA), rule, hooks.
		/// </summary>
		public static void BeginNetMatch(Session s, NetMatch m)
		{
			OpenNetMatch(s, m);
			s.Event(PROTOCOL_TYPE.E_MATCH_MATCHING, w =>
			{
				w.Serialize(m.gameNo);
				w.Serialize(m.mode);
				w.SerializeA(s.owner.address);
				w.Serialize((short)s.owner.port);
			});
		}

		/// <summary>
		/// Keeps the match for the match room under a new game number (m.gameNo), without telling
		/// the client: a mode whose matching event is its own (E_MATCH_MATCHING_CHAMP) sends it with
		/// m.gameNo and the room's address, s.owner.address and s.owner.port.
		/// </summary>
		public static void OpenNetMatch(Session s, NetMatch m)
		{
			m.game = s;
			m.gameNo = ++s.owner.lastGameNo;
			s.owner.netMatches[m.gameNo] = m;
		}

		/// <summary>
		/// A seeded account other than the player's, picked by the seed.
		/// </summary>
		public static Account OtherAccount(Session s, int seed)
		{
			List<Account> others = s.owner.accounts.all.Where(x => x != s.account).ToList();
			return others.Count == 0 ? s.account : others[Math.Abs(seed) % others.Count];
		}

		/// <summary>
		/// The match of the game number the player joined with, once its room connection is in.
		/// </summary>
		static void JoinNetMatch(Session s, int gameNo)
		{
			NetMatch m;
			if (!s.owner.netMatches.TryGetValue(gameNo, out m) || m.game.account != s.account)
				return;

			s.netMatch = m;
			m.room = s;
			if (null == m.mine.lineup)
				s.Send((ushort)PROTOCOL_TYPE_AX.E_NETWORKMATCH_LOAD_USERLINEUP_DATA, w => w.Serialize(s.account.accountID));
			else
				EnterNetMatch(m);
		}

		static void EnterNetMatch(NetMatch m)
		{
			m.room.Send((ushort)PROTOCOL_TYPE_AX.E_NETOWRKMATCH_MATCH_ENTER, w => m.writeEnter(w, m));
		}

		/// <summary>
		/// R_NETWORKMATCH_LOAD_USERLINEUP_DATA(int team, int uniform, byte starter, byte, byte count,
		/// each int card, byte position, byte slot): the player's lineup; both teams enter.
		/// </summary>
		public static void AX_R_NETWORKMATCH_LOAD_USERLINEUP_DATA(Session s, PacketRead r)
		{
			NetMatch m = s.netMatch;
			NetTeam team = null != m ? m.mine : new NetTeam();
			team.teamTID = r.ReadInt32();
			team.uniformTID = r.ReadInt32();
			team.starter = r.ReadByte();
			r.ReadByte();
			team.lineup = ReadLineup(r);
			s.Answer(PROTOCOL_TYPE_AX.A_NETWORKMATCH_LOAD_USERLINEUP_DATA, null != m ? ReturnCode.S_SUCCESS : (ReturnCode)E_NO_MATCH);
			if (null != m)
				EnterNetMatch(m);
		}

		/// <summary>
		/// byte count, then each int card TID, byte position, byte slot.
		/// </summary>
		static List<Card> ReadLineup(PacketRead r)
		{
			int count = r.ReadByte();
			List<Card> lineup = new List<Card>();
			for (int i = 0; i < count; i++)
			{
				int tid = r.ReadInt32();
				lineup.Add(new Card { uid = tid, tid = tid, place = "Lineup", position = r.ReadByte(), lineupIndex = r.ReadByte() });
			}
			return lineup;
		}
		#endregion

		#region Room
		/// <summary>
		/// R_MATCHROOM_GAME_CHANGE(byte innings, int stadium, int weather, int time): the room's
		/// settings, told to the room.
		/// </summary>
		public static void AX_R_MATCHROOM_GAME_CHANGE(Session s, PacketRead r)
		{
			NetMatch m = s.netMatch ?? new NetMatch();
			m.rule = r.ReadByte();
			m.stadiumTID = r.ReadInt32();
			m.weatherTID = r.ReadInt32();
			m.timeTID = r.ReadInt32();
			s.Answer(PROTOCOL_TYPE_AX.A_MATCHROOM_GAME_CHANGE, ReturnCode.S_SUCCESS);
			s.Send((ushort)PROTOCOL_TYPE_AX.E_MATCHROOM_GAME_CHANGE, w =>
			{
				w.Serialize(m.rule);
				w.Serialize(m.stadiumTID);
				w.Serialize(m.weatherTID);
				w.Serialize(m.timeTID);
			});
		}

		/// <summary>
		/// R_MATCHROOM_USER_CHANGE(int team, int uniform, byte, byte starter, the lineup): the
		/// player's team changed in the room, told to the room (E_MATCHROOM_USER_CHANGE, his account
		/// first).
		/// </summary>
		public static void AX_R_MATCHROOM_USER_CHANGE(Session s, PacketRead r)
		{
			NetTeam team = null != s.netMatch ? s.netMatch.mine : new NetTeam();
			team.teamTID = r.ReadInt32();
			team.uniformTID = r.ReadInt32();
			r.ReadByte();
			team.starter = r.ReadByte();
			team.lineup = ReadLineup(r);
			s.Answer(PROTOCOL_TYPE_AX.A_MATCHROOM_USER_CHANGE, ReturnCode.S_SUCCESS);
			s.Send((ushort)PROTOCOL_TYPE_AX.E_MATCHROOM_USER_CHANGE, w =>
			{
				w.Serialize(s.account.accountID);
				w.Serialize(team.teamTID);
				w.Serialize(team.uniformTID);
				w.Serialize((byte)0);
				w.Serialize(team.starter);
				w.Serialize((byte)team.lineup.Count);
				foreach (Card c in team.lineup)
				{
					w.Serialize(c.tid);
					w.Serialize(c.position);
					w.Serialize(c.lineupIndex);
				}
			});
		}

		/// <summary>
		/// R_MATCHROOM_READY(byte ready): E_MATCHROOM_READY(int account, byte ready) for the player;
		/// the opponent, whose client never joins, is ready with him.
		/// </summary>
		public static void AX_R_MATCHROOM_READY(Session s, PacketRead r)
		{
			byte ready = r.ReadByte();
			s.Answer(PROTOCOL_TYPE_AX.A_MATCHROOM_READY, ReturnCode.S_SUCCESS);
			foreach (NetTeam team in null != s.netMatch ? new[] { s.netMatch.mine, s.netMatch.theirs } : new NetTeam[0])
			{
				s.Send((ushort)PROTOCOL_TYPE_AX.E_MATCHROOM_READY, w =>
				{
					w.Serialize(team.userID);
					w.Serialize(ready);
				});
			}
		}
		#endregion

		#region Reports
		/// <summary>
		/// N_MATCH_STATUS(byte MatchStatus): End marks the match played to its end; Exit,
		/// the player leaving it, closes the room, with the result (E_MATCH_GAME_RESULT, and the
		/// mode's end once the client, having the result, has left the room's connection) only when
		/// the match was over. A match left before its end gets no result.
		/// </summary>
		public static void AX_N_MATCH_STATUS(Session s, PacketRead r)
		{
			Match.MatchStatus status = (Match.MatchStatus)r.ReadByte();
			NetMatch m = s.netMatch;
			if (null == m)
				return;

			if (status == Match.MatchStatus.End)
				m.over = true;
			if (status != Match.MatchStatus.Exit)
				return;

			s.owner.netMatches.Remove(m.gameNo);
			s.netMatch = null;
			if (false == m.over)
				return;

			s.Send((ushort)PROTOCOL_TYPE_AX.E_MATCH_GAME_RESULT, w => m.writeResult(w, m));
			if (null != m.onEnd)
				s.onClosed = () => m.onEnd(m);
		}

		/// <summary>
		/// N_MATCH_SITUATION(byte inning, byte half, short runs of the half, the records of away
		/// pitchers, home pitchers, away batters, home batters (byte count, each int card, byte type,
		/// byte value), int win, lose and save pitcher, the situations since the last report (byte
		/// count, each int card, byte inning, half, type, 0, position, index, overall, extra)).
		/// </summary>
		public static void AX_N_MATCH_SITUATION(Session s, PacketRead r)
		{
			NetMatch m = s.netMatch ?? new NetMatch();
			int inning = r.ReadByte();
			int half = r.ReadByte();
			m.inningRuns[inning * 2 + half] = r.ReadInt16();
			foreach (int list in new[] { 0, 2, 1, 3 })
			{
				int count = r.ReadByte();
				for (int i = 0; i < count; i++)
				{
					int card = r.ReadInt32();
					int type = r.ReadByte();
					int value = r.ReadByte();
					int[] record = m.records[list].FirstOrDefault(x => x[0] == card && x[1] == type);
					if (null == record)
						m.records[list].Add(new[] { card, type, value });
					else
						record[2] += value;
				}
			}
			m.winPitcher = r.ReadInt32();
			m.losePitcher = r.ReadInt32();
			m.savePitcher = r.ReadInt32();
			int situations = r.ReadByte();
			for (int i = 0; i < situations; i++)
			{
				int card = r.ReadInt32();
				int[] info = { card, r.ReadByte(), r.ReadByte(), r.ReadByte(), 0, 0, 0, 0 };
				r.ReadByte();
				for (int j = 4; j < 8; j++)
					info[j] = r.ReadByte();
				m.situations.Add(info);
			}
		}

		/// <summary>
		/// N_MATCH_HIT(int batter, byte result, byte bases, byte direction): counted.
		/// </summary>
		public static void AX_N_MATCH_HIT(Session s, PacketRead r)
		{
			if (null != s.netMatch)
				s.netMatch.hits++;
		}

		/// <summary>
		/// N_MATCH_THROWEND(int pitch, byte balls, strikes, outs): counted.
		/// </summary>
		public static void AX_N_MATCH_THROWEND(Session s, PacketRead r)
		{
			if (null != s.netMatch)
				s.netMatch.pitches++;
		}

		/// <summary>
		/// N_MATCH_PLAYPATTERN, N_MATCH_SWITCH_DEFFORM, N_MATCH_ATTACKER_CHANGE_TOBASE: steps of the
		/// match that another client would follow; the result needs none of them.
		/// </summary>
		public static void AX_N_MATCH_PLAYPATTERN(Session s, PacketRead r)
		{
		}

		public static void AX_N_MATCH_SWITCH_DEFFORM(Session s, PacketRead r)
		{
		}

		public static void AX_N_MATCH_ATTACKER_CHANGE_TOBASE(Session s, PacketRead r)
		{
		}
		#endregion

		#region Writers
		/// <summary>
		/// GProtocol.OnRecv_E_NETOWRKMATCH_MATCH_ENTER: the player's side, innings, rule, the room's
		/// maker, stadium, weather, time, starters, the first inning, both teams (away first), their
		/// players, and no changes, records, staff, recent games, scores or situations yet.
		/// </summary>
		public static void WriteQuickMatchEnter(PacketWriter w, NetMatch m)
		{
			int[] setting = PlayTypeSetting(m.rule);
			w.Serialize(m.side);
			w.Serialize((byte)setting[3]);
			w.Serialize(m.rule);
			w.Serialize((byte)0);
			w.Serialize((byte)0);
			w.Serialize(m.game.account.accountID);
			w.Serialize(m.stadiumTID);
			w.Serialize(m.weatherTID);
			w.Serialize(m.timeTID);
			w.Serialize(m.teams[0].starter);
			w.Serialize(m.teams[1].starter);
			w.Serialize((byte)0);
			w.Serialize((byte)0);
			w.Serialize((byte)setting[2]);
			WriteEnterTeams(w, m);
			for (int i = 0; i < 2 + 4 + 2 + 2; i++)
				w.Serialize((byte)0);	// changes, records, staff, recent games
			w.Serialize((byte)0);		// inning scores
			w.Serialize((byte)0);		// batters
			w.Serialize((byte)0);		// situations
		}

		/// <summary>
		/// The head of the club's and the championship's match entry: two bytes, the innings, two
		/// bytes, the setting, stadium, weather and time, two bytes, the inning to start in, a byte,
		/// the match status (Init).
		/// </summary>
		static void WriteEnterHeader(PacketWriter w, NetMatch m)
		{
			w.Serialize((byte)0);
			w.Serialize((byte)0);
			w.Serialize(m.rule);
			w.Serialize((byte)0);
			w.Serialize((byte)0);
			w.Serialize(0);
			w.Serialize(m.stadiumTID);
			w.Serialize(m.weatherTID);
			w.Serialize(m.timeTID);
			w.Serialize((byte)0);
			w.Serialize((byte)0);
			w.Serialize((byte)PlayTypeSetting(m.rule)[2]);
			w.Serialize((byte)0);
			w.Serialize((byte)Match.MatchStatus.Init);
		}

		/// <summary>
		/// Both teams as the match entries read them (away first): account, name, team, uniform, no
		/// equipment, emblem, starter; then their players with growth.
		/// </summary>
		static void WriteEnterTeams(PacketWriter w, NetMatch m)
		{
			foreach (NetTeam team in m.teams)
			{
				w.Serialize(team.userID);
				w.Serialize(team.name);
				w.Serialize(team.teamTID);
				w.Serialize(team.uniformTID);
				w.Serialize(0);
				w.Serialize(0);
				w.Serialize(0);
				w.Serialize(team.emblemTID);
				w.Serialize((byte)0);
				w.Serialize(team.starter);
				w.Serialize((byte)0);
				w.Serialize(0);
				w.Serialize(0);
			}
			foreach (NetTeam team in m.teams)
				WriteMatchPlayers(w, team.lineup ?? new List<Card>(), true);
		}

		/// <summary>
		/// The PlayTypeSetting row (TID, rule, start inning, end inning) of the innings E_NETOWRKMATCH_MATCH_ENTER
		/// reads (1, 4, 9, 0 the tie-break).
		/// </summary>
		static int[] PlayTypeSetting(byte innings)
		{
			int rule = innings == 1 ? 0 : innings == 4 ? 1 : innings == 9 ? 2 : 3;
			return Tables.Rows("PlayTypeSetting").FirstOrDefault(x => x[1] == rule) ?? new[] { 0, rule, 1, 9 };
		}

		/// <summary>
		/// GProtocol.OnRead_E_MATCH_GAME_RESULT: winner (0 away, 1 home, 2 draw), last inning of the
		/// rule, the last half inning played, the runs of each half, both lineups as sent (away
		/// first), the substitutions the situations show, the records (home first, pitchers before
		/// batters), the decisions and the situations.
		/// </summary>
		public static void WriteGameResult(PacketWriter w, NetMatch m)
		{
			int away = m.Runs(0), home = m.Runs(1);
			int last = m.inningRuns.Count == 0 ? 0 : m.inningRuns.Keys.Max();
			w.Serialize((byte)(away > home ? 0 : home > away ? 1 : 2));
			w.Serialize((byte)PlayTypeSetting(m.rule)[3]);
			w.Serialize((byte)(last / 2));
			w.Serialize((byte)0);
			w.Serialize((byte)(last % 2));
			w.Serialize((byte)(last / 2));
			w.Serialize((byte)(last % 2));

			w.Serialize((short)m.inningRuns.Count);
			foreach (KeyValuePair<int, int> runs in m.inningRuns)
			{
				w.Serialize((byte)(runs.Key / 2));
				w.Serialize((byte)(runs.Key % 2));
				w.Serialize((short)runs.Value);
			}

			foreach (NetTeam team in m.teams)
				WriteResultPlayers(w, team.lineup ?? new List<Card>());

			List<int[]>[] changes = Substitutions(m);
			foreach (List<int[]> side in changes)
			{
				w.Serialize((byte)side.Count);
				foreach (int[] change in side)
				{
					w.Serialize(change[0]);
					w.Serialize(change[1]);
					w.Serialize(change[2]);
				}
			}

			foreach (int list in new[] { 2, 3, 0, 1 })
			{
				w.Serialize((byte)m.records[list].Count);
				foreach (int[] record in m.records[list])
				{
					w.Serialize(record[0]);
					w.Serialize((byte)record[1]);
					w.Serialize((byte)record[2]);
				}
			}

			w.Serialize(m.winPitcher);
			w.Serialize(m.losePitcher);
			w.Serialize(m.savePitcher);

			w.Serialize((byte)m.situations.Count);
			for (int i = 0; i < m.situations.Count; i++)
			{
				int[] info = m.situations[i];
				w.Serialize(i + 1);
				w.Serialize(info[0]);
				w.Serialize((byte)info[1]);
				w.Serialize((byte)info[2]);
				w.Serialize((byte)info[3]);
				w.Serialize((byte)0);
				for (int j = 4; j < 8; j++)
					w.Serialize((byte)info[j]);
			}
		}

		/// <summary>
		/// Result lineup: count, then card TID, exp, pitcher position and order, batter position
		/// and order (12 and 255 for none), pitchers and batters each in slot order.
		/// </summary>
		static void WriteResultPlayers(PacketWriter w, List<Card> lineup)
		{
			w.Serialize((byte)lineup.Count);
			int pitchers = 0, batters = 0;
			foreach (Card c in lineup.OrderBy(x => x.lineupIndex))
			{
				w.Serialize(c.tid);
				w.Serialize(c.exp);
				WritePlaces(w, c, ref pitchers, ref batters);
			}
		}

		/// <summary>
		/// The substitutions of each side (sequence, card out, card in): a CHANGE_OUT situation and
		/// the CHANGE_IN after it, on the side whose players hold the card going out.
		/// </summary>
		static List<int[]>[] Substitutions(NetMatch m)
		{
			List<int[]>[] changes = { new List<int[]>(), new List<int[]>() };
			List<int>[] players = m.teams.Select(t => (t.lineup ?? new List<Card>()).Select(c => c.tid).ToList()).ToArray();
			for (int i = 0; i + 1 < m.situations.Count; i++)
			{
				int[] outInfo = m.situations[i], inInfo = m.situations[i + 1];
				if (outInfo[3] != SITUATION_CHANGE_OUT || inInfo[3] != SITUATION_CHANGE_IN)
					continue;
				int side = players[0].Contains(outInfo[0]) ? 0 : 1;
				players[side].Add(inInfo[0]);
				changes[side].Add(new[] { i + 1, outInfo[0], inInfo[0] });
			}
			return changes;
		}
		#endregion
	}
}
