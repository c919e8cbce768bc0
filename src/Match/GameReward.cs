/*
 * Holds the rewards earned in a match, keyed by reward type, along with per-player experience
 * gains. Callers store values with SetReward, may attach a percentage with SetRewardPer, and then
 * call Complete to set isValid. Experience entries go into addExpList and can be sorted by gain.
 * After that sort, the Find methods return the top pitcher or the top batter. Clear resets
 * everything for the next match.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Match
{
	public class GameReward
	{
		public enum Type
		{
			None					= 0,
			EXP_Result				= 1,
            MyClubRankPoint_Result	= 2,
            MyClubRankPoint_WinStreak= 3,
            MyClubReward_Result		= 4,
			MyClubReward_Record		= 5,
            MyClubReward_Mastery    = 6,
			ChampPreliminaryPoint_Result = 7,
		    /// <summary>
		    /// Max sits between the two numeric ranges; the entries after it continue from 9.
		    /// </summary>
		    Max						= 8,

            EXP_Add                 = 9,
            EXP_Prev                = 10,
            EXP_Remain              = 11,
            MyClubRankPoint_Add     = 12,
            MyClubRankPoint_Pre     = 13,
            MyClubRankPoint_Remain  = 14,
			MyClubReward_Add		= 15,
            MyClubReward_Remain     = 16,
            ChampPreliminaryPoint_Add= 17,
            ChampPreliminaryPoint_Remain = 18,
		}

		public class EXP
		{
			public EXP(PlayerBase player, int _addExp, int _totalExp, int _index)
			{
				uID = player.cardUID;
				TID = player.cardTID;
                cardKind = player.cardKindTID;
				position = (int)player.mainPosition;
				addExp = _addExp;
				totalExp = _totalExp;
				index = _index;

				pBase = player;
			}

			public int uID;
			public int TID;
            public int cardKind;
			public int position;
			public int addExp;
			public int totalExp;
			public int index;
			public PlayerBase pBase { get; private set; }

			/// <summary>
			/// For example, totalExp 150 with addExp 30 gives 120.
			/// </summary>
			public int prevExp
			{
				get
				{
					return totalExp - addExp;
				}
			}

			public int maxExp
			{
				get
				{
					return (null != pBase && null != pBase.myClubInfo) ? pBase.myClubInfo.training.maxExp : 0;
				}
			}

			/// <summary>
			/// Returns the gain as a percentage of maxExp, clamped to 0.01–100. For example, 30 of
			/// 200 gives 15. When maxExp is 0, the float division yields infinity, which clamps to
			/// 100. A gain of zero or less returns 0.
			/// </summary>
			public float addExpPer
			{
				get
				{
					return 0 < addExp ? Mathf.Clamp(addExp / (float)maxExp * 100.0f, 0.01f, 100f) : 0;
				}
			}

			public static int CompareByIndex(EXP left, EXP right)
			{
				if (left.index > right.index)
					return 1;
				else if (left.index < right.index)
					return -1;
				else
					return 0;
			}

			/// <summary>
			/// Sorts by larger percentage first; ties fall back to ascending index.
			/// </summary>
			public static int CompareByAddExp(EXP left, EXP right)
			{
				if (left.addExpPer > right.addExpPer)
					return -1;
				else if (left.addExpPer < right.addExpPer)
					return 1;
				else
					return CompareByIndex(left, right);
			}
		}

		protected internal class RewardDatas
		{
			protected internal class Data
			{
				public Data(long value)
				{
					Set(value);
				}

				public Data(long value, int per)
				{
					Set(value, per);
				}

				public void Set(long value)
				{
					this.curValue = value;
					this.addPer = 0;
				}
			
				public void Set(long value, int per)
				{
					this.curValue = value;
					this.addPer = per;
				}

				public long curValue;
				public int addPer;
			}

			public RewardDatas()
			{}

			public void Clear()
			{
				rewards.Clear();
			}

			/// <summary>
			/// The first value stored under a key wins; a later Set for the same key is ignored.
			/// </summary>
			public void Set(int key, long value)
			{
				if (rewards.ContainsKey(key))
					return;

				rewards.Add(key, new Data(value));
			}

			public void Set(int key, long value, int per)
			{
				if (rewards.ContainsKey(key))
					return;

				rewards.Add(key, new Data(value, per));
			}

			/// <summary>
			/// Only adjusts an existing entry; a key with no value yet is left unset.
			/// </summary>
			public void SetPer(int key, int per)
			{
				if (!rewards.ContainsKey(key))
					return;

				rewards[key].addPer = per;
			}

			/// <summary>
			/// A key that was never set reads as 0.
			/// </summary>
			public long GetValue(int key)
			{
				if (!rewards.ContainsKey(key))
					return 0L;

				return rewards[key].curValue;
			}

			public int GetPer(int key)
			{
				if (!rewards.ContainsKey(key))
					return 0;

				return rewards[key].addPer;
			}

			private Dictionary<int, Data> rewards = new Dictionary<int, Data>();
		}

		public GameReward()
		{
			rewards = new RewardDatas();

			addExpList = new List<EXP>();
		}

		public List<EXP> addExpList { get; private set; }
		public bool isValid { get; private set; }

		private RewardDatas rewards { get; set; }

		public void Clear()
		{
			isValid = false;
			rewards.Clear();

			addExpList.Clear();
		}

		public void SetRewardPer(Type type, int per)
		{
			rewards.SetPer((int)type, per);
		}

		public void SetReward(Type type, long value)
		{
			rewards.Set((int)type, value);
		}

		public long GetReward(Type type)
		{
			int nouse = 0;
			return GetReward(type, out nouse);
		}

		public long GetReward(Type type, out int per)
		{
			per = rewards.GetPer((int)type);
			return rewards.GetValue((int)type);
		}

        /// <summary>
        /// Replaces the list, so any entries added before are dropped.
        /// </summary>
        public void NewPlayerExp(int count)
        {
            addExpList = new List<EXP>(count);
        }

		public void AddPlayerExp(PlayerBase player, int addExp, int totalExp, int index = 0)
		{
			addExpList.Add(new EXP(player, addExp, totalExp, index));
		}

		public void SortPlayerExpByAdd()
		{
			addExpList.Sort(EXP.CompareByAddExp);
		}

		/// <summary>
		/// Returns the first pitcher in list order, which is the largest gain only after
		/// SortPlayerExpByAdd. Entries without a player are skipped.
		/// </summary>
		public EXP FindBestPitcherAddEXP()
		{
			foreach(EXP exp in addExpList)
			{
				if(null == exp.pBase)
				{
					continue;
				}

				if (true == exp.pBase.isPitcher)
					return exp;
			}

			return null;
		}

		public EXP FindBestBatterAddEXP()
		{
			foreach(EXP exp in addExpList)
			{
				if(null == exp.pBase)
				{
					continue;
				}

				if (false == exp.pBase.isPitcher)
					return exp;
			}

			return null;
		}

		public void Complete()
		{
			isValid = true;
		}
	}
}
