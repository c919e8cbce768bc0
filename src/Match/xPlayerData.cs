using System.Collections.Generic;

namespace Match
{
	/// <summary>
	/// A player of a match team as loaded: card, condition and lineup slots, plus added stats kept
	/// per source key (training, attribute, head coach, equipment...).
	/// </summary>
	public class xPlayerData
	{
		public int uniqueID;
		public int cardTID;
		public int exp;
		public int trainingCount;
		public int useStamina;
		public int fatigue;
		public int condition;
		public int pitcher_pos = (int)PlayerPosition.Max;
		public int pitcher_idx = -1;
		public int batter_pos = (int)PlayerPosition.Max;
		public int batter_idx = -1;

		/// <summary>
		/// key → added value per stat index.
		/// </summary>
		public Dictionary<int, Dictionary<int, int>> addStat = new Dictionary<int, Dictionary<int, int>>();

		PlayerBase player;

		public xPlayerData()
		{
		}

		public xPlayerData(PlayerBase pBase)
		{
			player = pBase;
			uniqueID = pBase.cardUID;
			cardTID = pBase.cardTID;
			condition = (int)pBase.conditionState;
			fatigue = pBase.fatigue;
			useStamina = pBase.useStamina;
			batter_idx = pBase.batterIndex;
			batter_pos = (int)pBase.batterPosition;
			pitcher_idx = pBase.pitcherIndex;
			pitcher_pos = (int)pBase.pitcherPosition;
		}

		Dictionary<int, int> GetStats(int key)
		{
			Dictionary<int, int> stats;
			if (false == addStat.TryGetValue(key, out stats))
			{
				stats = new Dictionary<int, int>();
				addStat.Add(key, stats);
			}
			return stats;
		}

		public void SetAddStat(int key, int stat, int value)
		{
			GetStats(key)[stat] = value;
		}

		public void AddAddStat(int key, int stat, int value)
		{
			Dictionary<int, int> stats = GetStats(key);
			int prev;
			stats.TryGetValue(stat, out prev);
			stats[stat] = prev + value;
		}

		/// <summary>
		/// Sum of the added values of a stat over every key.
		/// </summary>
		public int GetAddStat(int stat)
		{
			int sum = 0;
			foreach (Dictionary<int, int> stats in addStat.Values)
			{
				int value;
				if (stats.TryGetValue(stat, out value))
					sum += value;
			}
			return sum;
		}

		/// <summary>
		/// The card as a PlayerBase with this lineup and condition; the same object on every call.
		/// </summary>
		public PlayerBase BuildPlayer()
		{
			if (null == player)
			{
				if (cardTID <= 0)
					return null;

				player = new PlayerBase(uniqueID, cardTID);
				player.SetLineup(batter_idx, (PlayerPosition)batter_pos, pitcher_idx, (PlayerPosition)pitcher_pos);
				// The server sends the condition the card is in; it replaces today's state.
				player.ApplyCondition(0, 0, System.DateTime.Now.DayOfWeek);
				player.condition.Refresh(condition, 0);
				player.fatigue = fatigue;
				player.useStamina = useStamina;
			}
			return player;
		}
	}
}
