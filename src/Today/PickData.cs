/*
 * Data classes for the player pick feature: the user's points and total pick count, one week's
 * picked players and result, the ranking list with the user's own entry, and per-player pick
 * details. The Set methods copy field by field rather than keeping the source object.
 */
using System;
using System.Collections.Generic;

namespace Today
{
	public class PickData
	{
		public int currPoint			{ get; private set; }
		public int lastWeekPoint		{ get; private set; }
		public int totalPickCount		{ get; private set; }

		public PickData()
		{
		}

		public void SetPoint(int point)
		{
			this.currPoint = point;
		}

		public void SetLastWeekPoint(int point)
		{
			this.lastWeekPoint = point;
		}

		public void SetTotalPickCount(int count)
		{
			this.totalPickCount = count;
		}
	}

	public class PickWeeklyResultInfo
	{
		public List<PickPlayerData>	playerList;
		public int			playWeek;
		public int			rank;
		public int			point;
		public int			rewardTID;
		public int			rewardCount;

		public PickWeeklyResultInfo()
		{
			this.playerList = new List<PickPlayerData>();
		}

		public void Clear()
		{
			this.playerList.Clear();
		}

		public void Set(PickWeeklyResultInfo data)
		{
			// Copies are appended without clearing the list first, so call Clear beforehand to
			// avoid duplicates. point is recomputed as the sum of the copied players' points:
			// players with 3, 5 and 2 give 10.
			int point = 0;

			foreach (var item in data.playerList)
			{
				PickPlayerData pick = new PickPlayerData();
				pick.Set(item);
				this.playerList.Add(pick);
				point += item.point;
			}

			this.playWeek		= data.playWeek;
			this.rank			= data.rank;
			this.point			= point;
			this.rewardTID		= data.rewardTID;
			this.rewardCount	= data.rewardCount;
		}
	}

	public class PickRankInfo
	{
		public PickRankData			myRank		{ get; private set; }
		public List<PickRankData>	rankList	{ get; private set; }

		public PickRankInfo()
		{
			this.myRank = new PickRankData();
			this.rankList = new List<PickRankData>();
		}

		public void Add(PickRankData info)
		{
			// A user whose userID is already in the list is not added again, so the first entry
			// stays.
			bool isAdd = true;

			foreach (var item in this.rankList)
			{
				if (item.userID == info.userID)
				{
					isAdd = false;
					break;
				}
			}

			if (isAdd)
				this.rankList.Add(info);
		}

		public void Clear()
		{
			this.rankList.Clear();
		}

		public void SetMyData(PickRankData rank)
		{
			this.myRank.Set(rank);
		}

		public void Sort()
		{
			// Orders entries by userRank, lowest first. List.Sort is not stable, so entries with
			// equal ranks may swap places.
			this.rankList.Sort(this.SortByRank);
		}

		private int SortByRank(PickRankData v1, PickRankData v2)
		{
			if (v1.userRank < v2.userRank)
				return -1;
			else if (v1.userRank > v2.userRank)
				return 1;
			else
				return 0;
		}
	}

	public class PickPlayerData
	{
		public int cardTID;
		public int point;
		public int pickCount;
		public DateTime pickDate;
		public bool isTodayPick;
		public bool isRestDay;

		public PickPlayerData()
		{
			this.isTodayPick = false;
		}

		public float pickRate
		{
			get
			{
				// Returns this player's share of all picks as a percentage, using the total in the
				// Today manager's PickData: 25 out of 200 gives 12.5.
				if (this.pickCount == 0)
					return 0.0f;

				return ((float)this.pickCount / (float)DataCenter.Inst.todayMgr.pickData.totalPickCount) * 100.0f;
			}
		}

		public void Set(PickPlayerData info)
		{
			// isRestDay is not copied and keeps its own value.
			this.cardTID = info.cardTID;
			this.point = info.point;
			this.pickCount = info.pickCount;
			this.pickDate = info.pickDate;
			this.isTodayPick = info.isTodayPick;
		}
	}

	public class PickRankData
	{
		public int userID;
		public string userName;
		public int userPoint;
		public int userRank;
		public int userEmblem;

		public PickRankData()
		{
		}

		public void Set(PickRankData data)
		{
			this.userID = data.userID;
			this.userName = data.userName;
			this.userPoint = data.userPoint;
			this.userRank = data.userRank;
			this.userEmblem = data.userEmblem;
		}

		public void SetPoint(int point)
		{
			this.userPoint = point;
		}
	}
}
