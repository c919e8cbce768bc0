// Stand-in for the game server: what the single-player matches share: the teams, the score the turn ends report, in-game requests, rewards.
using System;
using System.Collections.Generic;
using System.Linq;
using Net;

namespace GameServer
{
	public static partial class Handlers
	{
		const ushort E_NO_MATCH = 10320;

		const int WIN_EXP = 100;
		const int LOSE_EXP = 50;
		const int WIN_GOLD = 1000;
		const int LOSE_GOLD = 300;

		#region Teams
		/// <summary>
		/// The account's club lineup, slot order.
		/// </summary>
		static List<Card> ClubLineup(Account a)
		{
			return a.cards.Where(c => c.inLineup).OrderBy(c => c.lineupIndex).ToList();
		}

		/// <summary>
		/// A computer team's lineup as cards; its players' UIDs are their card TIDs.
		/// </summary>
		static List<Card> TeamLineup(Team team)
		{
			return team.lineup.Select(row => new Card { uid = row[0], tid = row[0], place = "Lineup", position = (byte)row[1], lineupIndex = (byte)row[2] }).ToList();
		}

		static Team FindTeam(Session s, int teamTID)
		{
			return s.owner.accounts.teams.FirstOrDefault(t => t.teamTID == teamTID);
		}

		/// <summary>
		/// A team other than the one given, picked by the seed.
		/// </summary>
		static Team OtherTeam(Session s, int teamTID, int seed)
		{
			List<Team> others = s.owner.accounts.teams.Where(t => t.teamTID != teamTID).ToList();
			if (others.Count == 0)
				others = s.owner.accounts.teams;
			return others.Count == 0 ? new Team() : others[Math.Abs(seed) % others.Count];
		}

		/// <summary>
		/// The team TID of the account's club: the server team of its group.
		/// </summary>
		static int ClubTeamTID(Session s, Account a)
		{
			Team team = s.owner.accounts.teams.FirstOrDefault(t => t.groupTID == a.myClubGroupTID) ?? s.owner.accounts.teams.FirstOrDefault();
			return team == null ? 0 : team.teamTID;
		}

		static int StadiumOf(Session s, int teamTID)
		{
			Team team = FindTeam(s, teamTID);
			return team == null ? 0 : team.stadiumTID;
		}

		/// <summary>
		/// Slot index of the lineup's first starting pitcher (position SP).
		/// </summary>
		static byte Starter(List<Card> lineup)
		{
			Card sp = lineup.FirstOrDefault(c => c.position == 0);
			return sp == null ? (byte)0 : sp.lineupIndex;
		}

		/// <summary>
		/// GProtocol.OnRead_A_MATCH_PLAYER_LIST_MYCLUB (growth) / _QUICK, _LEAGUE: UID, TID, exp,
		/// trainings, stamina, fatigue, condition, pitcher position and order, batter position and
		/// order (12 and 255 for none), then with growth the 21 trained points and 3 skills.
		/// Pitchers (SP, RP, CP) pitch in slot order, the others bat in slot order.
		/// </summary>
		static void WriteMatchPlayers(PacketWriter w, List<Card> lineup, bool growth)
		{
			w.Serialize((byte)lineup.Count);
			int pitchers = 0, batters = 0;
			foreach (Card c in lineup.OrderBy(x => x.lineupIndex))
			{
				w.Serialize(c.uid);
				w.Serialize(c.tid);
				w.Serialize(c.exp);
				w.Serialize(c.trainingCount);
				w.Serialize(c.useStamina);
				w.Serialize(c.fatigue);
				w.Serialize((byte)c.condition);
				WritePlaces(w, c, ref pitchers, ref batters);
				if (growth)
				{
					WriteTraining(w, c);
					WriteSkills(w, c);
				}
			}
		}

		/// <summary>
		/// A lineup card's pitcher position and order, then batter position and order (12 and 255
		/// for none), counting the pitchers and the batters so far.
		/// </summary>
		static void WritePlaces(PacketWriter w, Card c, ref int pitchers, ref int batters)
		{
			bool pitcher = c.position <= 2;
			w.Serialize(pitcher ? c.position : (byte)12);
			w.Serialize(pitcher ? (byte)pitchers++ : (byte)255);
			w.Serialize(pitcher ? (byte)12 : c.position);
			w.Serialize(pitcher ? (byte)255 : (byte)batters++);
		}

		/// <summary>
		/// GProtocol.OnRead_A_STAFF_MYCLUB: count, then slot (0 the head coach), TID, grade.
		/// </summary>
		static void WriteMatchStaff(PacketWriter w, List<Staff> staff)
		{
			w.Serialize((byte)staff.Count);
			foreach (Staff st in staff)
			{
				w.Serialize(st.type);
				w.Serialize(st.tid);
				w.Serialize(st.grade);
			}
		}

		/// <summary>
		/// Inning scores, player changes, records and streaks of a match not yet played: all empty.
		/// </summary>
		static void WriteNoProgress(PacketWriter w, bool streaks)
		{
			w.Serialize((short)0);		// inning scores
			w.Serialize((byte)0);		// away changes
			w.Serialize((byte)0);		// home changes
			for (int i = 0; i < 4; i++)
				w.Serialize((byte)0);	// pitcher and batter records
			if (streaks)
				w.Serialize((byte)0);
		}
		#endregion

		#region Score
		/// <summary>
		/// A single-player match begins: the opponent and side are kept, the score starts at 0.
		/// </summary>
		static void BeginMatch(Session s, int opTeamTID, byte field)
		{
			s.matchOpTeamTID = opTeamTID;
			s.matchField = field;
			s.inningRuns.Clear();
		}

		/// <summary>
		/// The runs of the match so far, for the account and for the opponent.
		/// </summary>
		static void MatchScore(Session s, out short mine, out short theirs)
		{
			int away = s.inningRuns.Where(x => x.Key % 2 == 0).Sum(x => x.Value);
			int home = s.inningRuns.Where(x => x.Key % 2 == 1).Sum(x => x.Value);
			mine = (short)(s.matchField == 0 ? away : home);
			theirs = (short)(s.matchField == 0 ? home : away);
		}

		/// <summary>
		/// 0 win, 1 loss, 2 draw.
		/// </summary>
		static byte ResultOf(int mine, int theirs)
		{
			return mine > theirs ? (byte)0 : mine < theirs ? (byte)1 : (byte)2;
		}

		/// <summary>
		/// N_*_INGAME_TURNEND(byte inning, byte top 0 / bottom 1, short runs, ...): the runs of the
		/// half inning as the client counts them.
		/// </summary>
		public static void N_SEASON_INGAME_TURNEND(Session s, PacketRead r)
		{
			TurnEnd(s, r);
		}

		public static void N_LEAGUE_INGAME_TURNEND(Session s, PacketRead r)
		{
			TurnEnd(s, r);
		}

		public static void N_VERSUS_HIGHLIGHT_INGAME_TURNEND(Session s, PacketRead r)
		{
			TurnEnd(s, r);
		}

		static void TurnEnd(Session s, PacketRead r)
		{
			byte inning = r.ReadByte();
			byte half = r.ReadByte();
			short runs = r.ReadInt16();
			s.inningRuns[inning * 2 + half] = runs;
		}
		#endregion

		#region In Game
		/// <summary>
		/// R_*_INGAME_PLAYER_CHANGE(byte field, byte count, out TID + in TID each): accepted as sent.
		/// </summary>
		public static void R_SEASON_INGAME_PLAYER_CHANGE(Session s, PacketRead r)
		{
			PlayerChange(s, r, PROTOCOL_TYPE.A_SEASON_INGAME_PLAYER_CHANGE);
		}

		public static void R_LEAGUE_INGAME_PLAYER_CHANGE(Session s, PacketRead r)
		{
			PlayerChange(s, r, PROTOCOL_TYPE.A_LEAGUE_INGAME_PLAYER_CHANGE);
		}

		public static void R_VERSUS_HIGHLIGHT_INGAME_PLAYER_CHANGE(Session s, PacketRead r)
		{
			PlayerChange(s, r, PROTOCOL_TYPE.A_VERSUS_HIGHLIGHT_INGAME_PLAYER_CHANGE);
		}

		static void PlayerChange(Session s, PacketRead r, PROTOCOL_TYPE answer)
		{
			byte field = r.ReadByte();
			int count = r.ReadByte();
			int[] tids = new int[count * 2];
			for (int i = 0; i < tids.Length; i++)
				tids[i] = r.ReadInt32();
			s.Answer(answer, w =>
			{
				w.Serialize(field);
				w.Serialize((byte)count);
				foreach (int tid in tids)
					w.Serialize(tid);
			});
		}

		/// <summary>
		/// R_*_INGAME_INNING_CHANGE(byte half, byte inning): the inning the client is in, echoed.
		/// </summary>
		public static void R_SEASON_INGAME_INNING_CHANGE(Session s, PacketRead r)
		{
			InningChange(s, r, PROTOCOL_TYPE.A_SEASON_INGAME_INNING_CHANGE);
		}

		public static void R_LEAGUE_INGAME_INNING_CHANGE(Session s, PacketRead r)
		{
			InningChange(s, r, PROTOCOL_TYPE.A_LEAGUE_INGAME_INNING_CHANGE);
		}

		static void InningChange(Session s, PacketRead r, PROTOCOL_TYPE answer)
		{
			byte half = r.ReadByte();
			byte inning = r.ReadByte();
			s.Answer(answer, w =>
			{
				w.Serialize(half);
				w.Serialize(inning);
			});
		}
		#endregion

		#region Reward
		/// <summary>
		/// The account's pay for a match: exp and gold, more for a win; the gold goes to the
		/// mailbox where the answer carries no gold total (mailed). The match counts toward the
		/// daily missions and, played in the growth mission's mode, the growth mission, whose
		/// progress the client is told.
		/// </summary>
		static void PayMatch(Session s, Account a, MainMenuEntryUI.Contents contents, byte result, bool mailed, out int exp, out int gold)
		{
			exp = result == 0 ? WIN_EXP : LOSE_EXP;
			gold = result == 0 ? WIN_GOLD : LOSE_GOLD;
			AddExp(a, exp);
			if (mailed)
				MailItem(a, MAIL_REWARD, ITEM_GOLD, gold);
			else
				a.gold += gold;
			MissionProgress(a, MISSION_PLAY, 1);
			if (result == 0)
				MissionProgress(a, MISSION_WIN, 1);
			GrowthProgress(a, contents);
			s.Event(PROTOCOL_TYPE.E_PROGRESS_MISSION_GROW, w => WriteGrowth(w, a));
		}

		/// <summary>
		/// GProtocol.OnRead_E_MATCH_REWARD: count, then GameReward.Type and value (EXP_Result 1,
		/// MyClubReward_Result 4, and a tryout's ChampPreliminaryPoint_Result 7).
		/// </summary>
		static void WriteMatchReward(PacketWriter w, int exp, int gold, int? tryoutPoints = null)
		{
			w.Serialize((byte)(tryoutPoints == null ? 2 : 3));
			w.Serialize((byte)1);
			w.Serialize(exp);
			w.Serialize((byte)4);
			w.Serialize(gold);
			if (tryoutPoints != null)
			{
				w.Serialize((byte)7);
				w.Serialize(tryoutPoints.Value);
			}
		}

		/// <summary>
		/// Each lineup card earns the match exp: UID and exp, then (with condition) stamina and
		/// fatigue.
		/// </summary>
		static void WriteCardExp(PacketWriter w, List<Card> lineup, int exp, bool condition)
		{
			w.Serialize((byte)lineup.Count);
			foreach (Card c in lineup)
			{
				c.exp += exp;
				w.Serialize(c.uid);
				w.Serialize(exp);
				if (condition)
				{
					w.Serialize(c.useStamina);
					w.Serialize(c.fatigue);
				}
			}
		}
		#endregion
	}
}
