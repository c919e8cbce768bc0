/*
 * Keeps one PlayerRecRanking per league and forwards clear and refresh calls to each. Init creates
 * entries from the teams' leagues, so lookups find nothing until it runs. Clear empties the list,
 * while ClearPlayerRecRanking only resets each entry.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace LeagueSeason
{
	public class PlayerRecRankingEx
	{
		private List<PlayerRecRanking> recRankings;

		public PlayerRecRankingEx(int capacity = 0)
		{
			// Capacity is raised to at least 1, so zero or negative input still gives a valid
			// list.
			recRankings = new List<PlayerRecRanking>(Mathf.Max(1, capacity));
		}

		public void Init(TeamManager tMgr, int topRanking)
		{
			foreach (var team in tMgr.teams)
			{
				var rec = GetRecRanking(team.league);
				// A league already held keeps its first entry, so repeated Init calls add no
				// duplicates.
				if (rec == null)
				{
					rec = new PlayerRecRanking(team.league);
					rec.Init(tMgr, topRanking);
					recRankings.Add(rec);
				}
			}
		}

		public void Clear()
		{
			foreach (var item in recRankings)
			{
				item.Clear();
			}

			recRankings.Clear();
		}

		public void ClearPlayerRecRanking()
		{
			foreach (var item in recRankings)
			{
				item.ClearPlayerRecRanking();
			}
		}

		/// <summary>
		/// 유저팀 랭킹을 가져 온다
		/// </summary>
		/// <param name="userTeamID"></param>
		/// <param name="isForce">false이면 랭킹을 다시 계산안한다.</param>
		public void RefreshPlayerRecRanking(int userTeamID, bool isForce = false)
		{
			foreach (var item in recRankings)
			{
				item.RefreshPlayerRecRanking(userTeamID, isForce);
			}
		}

		public PlayerRecRanking GetRecRanking(int league)
		{
			foreach (var item in recRankings)
			{
				if (item.league == league)
					return item;
			}

			return null;
		}

		public int leagueCount => recRankings.Count;

		public PlayerRecRanking this[int index]
		{
			get
			{
				// Out-of-range indexes return null instead of throwing.
				return (0 > index || index >= recRankings.Count) ? null :recRankings[index];
			}
		}
	}
}
