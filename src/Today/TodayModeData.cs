/*
 * Keeps the last-day player data keyed by card TID and builds a recommendation list from it. It
 * also tracks the per-day choice list and today's choice. briefInfo stays null until SetBriefInfo
 * is called.
 */
using System;
using System.Collections.Generic;

namespace Today
{
	public class TodayModeData
	{
		public const int MAX_RECOMMEND_COUNT = 9;

		public Dictionary<int/*cardTID*/, PickPlayerData>	dicLastDay		{ get; private set; }
		public List<PickPlayerData>							recommandList	{ get; private set; }
		public List<ChoiceData>								choiceList		{ get; private set; }
		public PickPlayerData								todayChoice		{ get; private set; }
		public TodayBriefInfo								briefInfo		{ get; private set; }

		public TodayModeData()
		{
			dicLastDay		= new Dictionary<int, PickPlayerData>();
			recommandList	= new List<PickPlayerData>();
			choiceList		= new List<ChoiceData>();
			todayChoice		= new PickPlayerData();
		}

		public void Add(PickPlayerData data)
		{
			// The first entry for a card TID is kept, and later data for the same card is ignored.
			if (!this.dicLastDay.ContainsKey(data.cardTID))
				this.dicLastDay.Add(data.cardTID, data);
		}

		public void SetRecommandList()
		{
			var allData = new List<PickPlayerData>(this.dicLastDay.Values);

			// With no player data, the previous recommendation list stays as it was. Otherwise
			// players are sorted by point, highest first, and up to nine are kept: twelve players
			// give the nine best, five give all five.
			if (0 < allData.Count)
			{
				allData.Sort(this.SortByPoint);

				this.recommandList.Clear();

				for (int i = 0; i < MAX_RECOMMEND_COUNT && i < allData.Count; ++i)
					this.recommandList.Add(allData[i]);
			}
		}

		private int SortByPoint(PickPlayerData v1, PickPlayerData v2)
		{
			if (v1.point < v2.point)		return 1;
			else if (v1.point > v2.point)	return -1;
			else return 0;
		}

		public PickPlayerData GetPlayer(int playerTID)
		{
			PickPlayerData data = null;
			this.dicLastDay.TryGetValue(playerTID, out data);
			return data;
		}

		public void AddChoiceList(DateTime date, bool isRest, PickPlayerData data)
		{
			ChoiceData d = new ChoiceData();
			d.Set(date, isRest, data);
			this.choiceList.Add(d);
		}

		public void SetTodayChoice(DateTime date, bool isRest, PickPlayerData data)
		{
			this.todayChoice.Set(data);
			// todayChoice is always updated. Only the first choice-list entry whose date is today
			// by the server clock is overwritten, and if none matches, the list stays unchanged.
			foreach (var item in this.choiceList)
			{
				if (item != null && DataCenter.Inst.todayMgr.state.IsToday(item.dateTime))
				{
					item.Set(date, isRest, data);
					return;
				}
			}
		}

		public void ResetChoiceList()
		{
			this.choiceList.Clear();
		}

		public void SetBriefInfo(TodayBriefInfo briefInfo)
		{
			this.briefInfo = briefInfo;
		}
	}
}
