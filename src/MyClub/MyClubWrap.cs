/*
 * Models the skill slots attached to a club player, plus small holders for main-menu ranks and
 * placement-match results. Attribute pairs a fixed slot position with a skill table TID and looks
 * up the table row each time data is read. Attributes owns three such slots, writes into them by
 * position and sums their table stats into a StatUnit. MainMenuInfo stores the player's ranks
 * beside a ranker object. PlacementMatch keeps per-mode arrays of match results sized from a
 * common-define table and derives win, loss and draw counts and the current round from them.
 */
using System.Collections.Generic;

namespace MyClub
{
    /// <summary> 마이클럽 선수 슬롯 확장 기술 </summary>
    public class Attribute
    {
        public int slotIdx;
        public int tID;     // MyClubPlayerSkillListTBL.GetData(tID)

        public Attribute(int slotIdx)
        {
            this.slotIdx = slotIdx;
            this.tID = 0;
        }

        public Attribute(int slotIdx, int tID)
        {
            this.slotIdx = slotIdx;
            this.tID = tID;
        }

        /// <summary>
        /// A tID of 0 or below marks an unused slot; data returns null under the same condition, so
        /// an empty slot is never valid.
        /// </summary>
        public bool isEmpty { get { return this.tID < 1; } }

        /// <summary>
        /// Looks up the table on every access rather than caching the row.
        /// </summary>
        public MyClubPlayerSkillListData data { get { return 0 >= this.tID ? null : MyClubPlayerSkillListTBL.GetData(this.tID); } }

        /// <summary>
        /// Can be false for a non-empty slot when its tID has no table row.
        /// </summary>
        public bool isVaild { get { return data != null; } }

        public int level { get { return !isVaild ? 0 : this.data.level; } }

        public void Reset()
        {
            // Clears the slot position as well as the skill, so slotIdx reads 0 until the next
            // Build.
            this.slotIdx = 0;
            this.tID = 0;
        }

        public void Build(int slotIdx, int tID) 
        {
            this.slotIdx = slotIdx;
            this.tID = tID;
        }
    }

    public class Attributes
    {
        private List<Attribute> lst;

        public Attributes()
        {
            // The slot count is fixed at three here; maxCount reports it, and nothing in this
            // class adds or removes slots.
            lst = new List<Attribute>();

            // 슬롯(위치)는 고정값이고, 내부 tid(데이터)는 매치 배치때 변경 된다.
            for (int i = 0; i < 3; i++)
            {
                lst.Add(new Attribute(i));
            }
        }

        /// <summary>
        /// Indexes by list position; out-of-range positions throw from the List indexer.
        /// </summary>
        public Attribute this[int slotIdx] { get { return lst[slotIdx]; } }

        public int maxCount { get { return lst.Count; } }

        public int useCount { get { return GetUseCount(); } }

        public bool isAttribute { get { return IsAttribute(); } }

        public void Reset() 
        {
            for (int i = 0; i < lst.Count; i++)
            {
                lst[i].Reset();
            }
        }

        public void Build(Attribute data) 
        {
            if (data == null)
                return;

            // Copies only the fields into the existing slot; the passed object is not stored.
            Build(data.slotIdx, data.tID);            
        }

        public void Build(int slotIdx, int tID) 
        {
            // Positions past the last slot are ignored; a negative position still throws from the
            // indexer.
            if (lst.Count <= slotIdx)
                return;

            // The slot at that position receives the same slotIdx, keeping position and stored
            // index equal.
            lst[slotIdx].Build(slotIdx, tID);
        }

        /// <summary>
        /// Example: slot 0 holds a skill whose addStat has entries (type 2, value 5) and (type 2,
        /// value 3), and slots 1 and 2 are empty. stat.Add is then called with (2, 5) and then (2,
        /// 3); how equal types combine is up to StatUnit.
        /// </summary>
        public StatUnit GetStat() 
        {
            StatUnit stat = StatUnit.Build();
            for (int i = 0; i < lst.Count; i++)
            {
                if (lst[i].isEmpty)
                    continue;

                if (!lst[i].isVaild)
                    continue;

                for (int j = 0; j < lst[i].data.addStat.Length; j++)
                {
                    var addStatData = lst[i].data.addStat[j];
                    if (addStatData == null)
                        continue;

                    if (addStatData.addStatData == null)
                        continue;

                    // Entries with a negative type or value are left out of the total.
                    if (addStatData.addStatData.statType < 0 || addStatData.addStatData.statValue < 0)
                        continue;

                    stat.Add(addStatData.addStatData.statType, addStatData.addStatData.statValue);
                }
            }

            return stat;
        }

        /// <summary>
        /// Counts slots with a positive tID, even those whose TID has no table row.
        /// </summary>
        private int GetUseCount() 
        {
            int nCnt = 0;

            for (int i = 0; i < lst.Count; i++)
            {
                if (!lst[i].isEmpty)
                    nCnt++;
            }

            return nCnt;
        }

        /// <summary>
        /// Unlike useCount, this needs a slot whose TID resolves to a table row.
        /// </summary>
        private bool IsAttribute() 
        {
            for (int i = 0; i < lst.Count; i++)
            {
                if (lst[i].isVaild && !lst[i].isEmpty)
                    return true;
            }

            return false;
        }
    }

    #region [ Main ]
    public class MainMenuInfo
    {
        public MainMenuInfo()
        {
            // rankers is created once here; its private setter is not used elsewhere in this
            // class.
            rankers = new MainMenu.RankerEx();
        }

        public int myActionRank { get; private set; }
        public int myHighlightRank { get; private set; }
        public int myOverall { get; private set; }
        public MainMenu.RankerEx rankers { get; private set; }

        /// <summary>
        /// All three values are replaced together.
        /// </summary>
        public void SetMyInfo(int actionRank, int highlightRank, int overall)
        {
            myActionRank = actionRank;
            myHighlightRank = highlightRank;
            myOverall = overall;
        }
    }

    #endregion

    #region [ MyClubPlacementMatch ]
    public class PlacementMatch
    {
        public class Data
        {
            public int matchNo;
            public int result;
            public int homeScore;
            public int awayScore;
            public int opTeamTID;

            public Data()
            {
                // -1 is none of the result codes GetResult counts, so unplayed entries add
                // nothing.
                result = -1;
            }
        }

        public Data[] action;
        public Data[] highlight;


        public PlacementMatch()
        {
            // Both arrays share this length and start filled with default Data entries.
            int cnt = MyClubCommonDefineTBL.GetData(MyClubCommonDefineData.VERSUS_PLACEMENT_MATCH_MAX_COUNT);

            action = new Data[cnt];
            highlight = new Data[cnt];

            for (int i = 0; i < cnt; ++i)
            {
                action[i] = new Data();
                highlight[i] = new Data();
            }
        }

        /// <summary>
        /// True while the highest matchNo recorded for the mode is below the table's maximum count.
        /// Example: with a maximum of 5, match numbers 1 to 3 give round 3 and true; once match 5
        /// is recorded it returns false.
        /// </summary>
        public bool IsPlacement(VersusType type)
        {
            Data[] datas = type == VersusType.Action ? action : highlight;

            int round = GetCurrRound(type);

            return round < MyClubCommonDefineTBL.GetData(MyClubCommonDefineData.VERSUS_PLACEMENT_MATCH_MAX_COUNT);
        }

        /// <summary>
        /// index must lie within the arrays; types other than Action and Highlight change nothing,
        /// and a null newData is skipped by the counting methods.
        /// </summary>
        public void Set(VersusType type, int index, Data newData)
        {
            switch(type)
            {
                case VersusType.Action: action[index] = newData; break;
                case VersusType.Highlight: highlight[index] = newData; break;
            }
        }

        /// <summary> 결과(승, 무, 패)-> Data.result의 결과(0,1,2) 값을 이용한다</summary>
        public void GetResult(VersusType type, out int w, out int l, out int d)
        {
            w = 0;
            l = 0;
            d = 0;

            Data[] datas = type == VersusType.Action ? action : highlight;

            // result 0 increments w, 1 increments l and 2 increments d. Example: results 0, 0, 1,
            // -1, 2 give w 2, l 1, d 1.
            for (int i = 0; i < datas.Length; ++i)
            {
                if (datas[i] != null)
                {
                    switch (datas[i].result)
                    {
                        case 0: w++; break;
                        case 1: l++; break;
                        case 2: d++; break;
                    }
                }
            }
        }

        /// <summary> 현재 진행중인 라운드(=마지막으로 한 매치의 라운드)</summary>
        public int GetCurrRound(VersusType type)
        {
            // Returns the highest positive matchNo, or 0 when none is set; match numbers 2, 0 and
            // 4 give 4.
            Data[] datas = type == VersusType.Action ? action : highlight;

            int r = 0;
            for (int i = 0; i < datas.Length; ++i)
            {
                if (datas[i] != null)
                {
                    if (datas[i].matchNo > 0 && r < datas[i].matchNo)
                        r = datas[i].matchNo;
                }
            }

            return r;
        }
    }

    #endregion
}
