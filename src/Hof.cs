/*
 * Builds a two-level hall-of-fame category tree from table data and fills it with items, then
 * merges server records into those items. Init must run first: it creates the tree and the packet
 * store, then calls InitCategories. InitCategories adds root categories, then their
 * sub-categories, then attaches each table row to the sub-category matching its subCategory while
 * counting rows per root. The SetData overloads later find tree items by table TID and write in
 * the player's own records or other players' entries. The Get methods read slices of the tree, and
 * Destroy drops the tree and packet store.
 */
using System.Collections.Generic;
using System.Linq;

public class Hof : IMission
{
    /// <summary>
    /// Holds categories in the order they are added; root positions follow the order of
    /// parentCategories, which later lookups by index rely on.
    /// </summary>
    private CategoryTree<HofCategory> categoryTree;

    public PacketData packetData { get; private set; }

    public int itemCountMax { get; private set; }

    /// <summary>
    /// Parsed as (Count &gt; 0) == false, so this is true only when packet data exists and holds no
    /// other-player items; a null packetData, as after Destroy, gives false.
    /// </summary>
    public bool isEmptyData { get { return packetData != null && packetData.otherItems.Count > 0 == false; } }

    public Hof()
    {

    }

    #region [ Init ]
    public void Init()
    {
        categoryTree = new CategoryTree<HofCategory>();
        packetData = new PacketData();

        InitCategories();
    }

    public void InitCategories()
    {
        // Row count per root category TID, used only to derive itemCountMax.
        Dictionary<int, int> itemCount = new Dictionary<int, int>();

        List<AchievementCategoryTBLData> allHofCategories = Singleton<MissionHofTBL>.Inst.parentCategories;

        List<HofCategory> lstHofCategory = new List<HofCategory>();

        // root
        {
            HofCategory parent = null;
            AchievementCategoryTBLData allCategory;

            for (int i = 0; i < allHofCategories.Count; ++i)
            {
                allCategory = allHofCategories[i];

                if (Manage.Utility.IsVaildListItem(allHofCategories, i))
                {
                    parent = new HofCategory(Manage.Utility.GetString(allCategory.titleID), allCategory.TID);

                    categoryTree.AddCategory(parent);
                    // Dictionary.Add throws if two root entries share a TID.
                    itemCount.Add(allCategory.TID, 0);
                }
            }
        }

        for (int i = 0; i < allHofCategories.Count; ++i)
        {
            // The root is looked up by position, relying on the loop above having added roots in
            // the same order as allHofCategories.
            var currRoot = categoryTree.GetCategory(i);

            List<AchievementCategoryTBLData> allSubCategories = MissionHofTBL.GetCategoryTDataByParentCategoryTID(allHofCategories[i].TID);

            for (int j = 0; j < allSubCategories.Count; ++j)
            {
                HofCategory sub = new HofCategory(Manage.Utility.GetString(allSubCategories[j].titleID), allSubCategories[j].TID);

                // The root keeps its children's TIDs, while the tree holds the child nodes
                // themselves.
                currRoot.subCategoryIDs.Add(allSubCategories[j].TID);

                categoryTree.AddCategory(sub, i);
            }
        }

        // HOF
        {
            List<MissionHofTBLData> hofTblDatas = Singleton<MissionHofTBL>.Inst.lst;
            HofCategory parent;
            AchievementCategoryTBLData hofCategoryData;

            for (int i = 0; i < hofTblDatas.Count; ++i)
            {
                // parent is the sub-category whose categoryID equals the row's subCategory; a row
                // with no matching sub-category can still be counted but is not attached.
                parent = categoryTree.FindCategory(a => a.categoryID == hofTblDatas[i].subCategory);

                hofCategoryData = AchievementCategoryTBL.GetData(hofTblDatas[i].subCategory);

                // The row counts toward its sub-category's parent root; the indexer throws if that
                // parentTID was not added as a root above.
                if (hofCategoryData != null)
                    itemCount[hofCategoryData.parentTID] = itemCount[hofCategoryData.parentTID] + 1;

                if (parent != null)
                    parent.itemList.Add(hofTblDatas[i], parent.title);
            }
        }

        // Example: roots 10 and 20 with rows whose parents are 10, 10 and 20 give counts {10:2,
        // 20:1}, so itemCountMax is 2. Enumerable.Max throws when no roots were added.
        List<int> lstItemCounts = itemCount.Values.ToList();
        {
            itemCountMax = lstItemCounts.AsEnumerable().Max();
        }
    }

    /// <summary>
    /// Appends each table row listed for the category's own ID to its item list; a null category, a
    /// null item list or a null table list leaves it unchanged.
    /// </summary>
    public void InitItems(HofCategory hofCategory)
    {
        if (hofCategory == null)
            return;

        if (hofCategory.itemList == null)
            return;

        List<MissionHofTBLData> lst = MissionHofTBL.GetList(hofCategory.categoryID);

        if (lst == null)
            return;

        for (int i = 0; i < lst.Count; ++i)
            hofCategory.itemList.Add(lst[i], hofCategory.title);
    }
    #endregion

    #region [ Set ]
    /// <summary>
    /// Keeps a reference to myInfoList, so PacketData.Reset later clears the caller's lists too.
    /// Then, for each total and season entry, finds the sub-category of that TID's table row and
    /// writes the record into the first item with the same achievement group TID. Entries whose
    /// category or item is missing are skipped silently.
    /// </summary>
    public void SetData(PacketData.MyInfoList myInfoList)
    {
        if (myInfoList == null)
            return;

        packetData.myInfoList = myInfoList;

        for (int i = 0; i < myInfoList.totalInfos.Count; ++i)
        {
            MissionHofTBLData groupTData = MissionHofTBL.GetData(myInfoList.totalInfos[i].TID);

            HofCategory category = categoryTree.FindCategory(a => { return a.categoryID == groupTData.subCategory; });
            if (category == null)
                continue;

            HofItemList items = category.itemList;

            for (int j = 0; j < items.Count; ++j)
            {
                // Only the first matching item is updated; break stops the scan.
                if (items[j].achievementGroupTID == myInfoList.totalInfos[i].TID)
                {
                    items[j].myTotalRecord = myInfoList.totalInfos[i].record;
                    break;
                }
            }
        }

        for (int i = 0; i < myInfoList.seasonInfos.Count; ++i)
        {
            MissionHofTBLData groupTData = MissionHofTBL.GetData(myInfoList.seasonInfos[i].TID);

            HofCategory category = categoryTree.FindCategory(a => { return a.categoryID == groupTData.subCategory; });
            if (category == null)
                continue;

            HofItemList items = category.itemList;

            for (int j = 0; j < items.Count; ++j)
            {
                if (items[j].achievementGroupTID == myInfoList.seasonInfos[i].TID)
                {
                    items[j].mySeasonRecord = myInfoList.seasonInfos[i].record;
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Appends the received items to packetData.otherItems, so repeated calls accumulate until
    /// PacketData.Reset, then copies each one into the matching tree item via Set.
    /// </summary>
    public void SetData(PacketData.OtherItemList info)
    {
        if (info == null || info.hofItems == null)
            return;

        packetData.otherItems.AddRange(info.hofItems);

        for (int i = 0; i < info.hofItems.Count; ++i)
        {
            MissionHofTBLData groupTData = MissionHofTBL.GetData(info.hofItems[i].achievementGroupTID);

            HofCategory category = categoryTree.FindCategory(a => { return a.categoryID == groupTData.subCategory; });
            if (category == null)
                continue;

            HofItemList items = category.itemList;

            for (int j = 0; j < items.Count; ++j)
            {
                if (items[j].achievementGroupTID == info.hofItems[i].achievementGroupTID)
                {
                    items[j].Set(info.hofItems[i]);
                    break;
                }
            }
        }
    } 
    #endregion

    #region [ Get ]
    public HofCategoryList GetRootCategories()
    {
        // The tree's sub-category list for an empty index path, wrapped in a new list object on
        // each call.
        HofCategoryList list = new HofCategoryList(categoryTree.GetSubCategories());

        return list;
    }

    public HofCategoryList GetSubCategories(params int[] indices)
    {
        HofCategoryList list = new HofCategoryList(categoryTree.GetSubCategories(indices));

        return list;
    }

    public HofCategory GetCategory(params int[] indices)
    {
        return categoryTree.GetCategory(indices);
    }

    /// <summary>
    /// Collects the category's own items first, then those of each sub-category the tree returns
    /// for the same index path, in that order, skipping null sub-categories. A missing category
    /// contributes nothing, but its sub-categories are still read.
    /// </summary>
    public HofItemList GetItemsIncludeSubCategories(params int[] indices)
    {
        HofItemList list = new HofItemList();
        HofCategory category = categoryTree.GetCategory(indices);

        List<HofCategory> lstSubCategory = categoryTree.GetSubCategories(indices);
        {
            if (category != null)
                list.list.AddRange(category.itemList.list);

            for (int i = 0; i < lstSubCategory.Count; ++i)
            {
                if (lstSubCategory[i] != null)
                    list.list.AddRange(lstSubCategory[i].itemList.list);
            }
        }
        return list;
    } 
    #endregion

    /// <summary>
    /// After this, Init must run again before the category or packet members are used.
    /// </summary>
    public void Destroy()
    {
        categoryTree = null;
        packetData = null;
    }

    #region [ PacketData ]
    /// <summary>
    /// Tags which kind of ranking an OtherItemList or HofPacketCache holds.
    /// </summary>
    public enum RecordType
    {
        None,
        PrevSeason,
        Total,
    }

    public class PacketData
    {
        public PacketData()
        {
            hofPacketCache = new HofPacketCache();
            otherItems = new HofItemList();
            myInfoList = new MyInfoList();
        }

        public HofPacketCache hofPacketCache { get; set; }

        public HofItemList otherItems { get; set; }

        public MyInfoList myInfoList { get; set; }

        public bool isLoadedMyInfo { get; set; }

        public MyClubVersusRecordBoxUI.Type recordBoxType { get; set; }

        /// <summary>
        /// Clears received items and both of the player's record lists, leaving hofPacketCache,
        /// isLoadedMyInfo and recordBoxType as they are.
        /// </summary>
        public void Reset()
        {
            this.otherItems.Clear();
            this.myInfoList.seasonInfos.Clear();
            this.myInfoList.totalInfos.Clear();
        }

        // totalInfo 와 seasonInfo 가 서버 내려오는 구조가 달라서(seasonInfo가 게터 안에 게터가 있어서..)
        // 사용 하기 편하게 합침
        public class OtherItemList
        {
            /// <summary>
            /// Says whether hofItems are previous-season or total rankings; SetData does not read
            /// it.
            /// </summary>
            public RecordType recordType;
            public List<HofItem> hofItems = new List<HofItem>();
        }

        public class MyInfoList
        {
            public List<MyInfo> seasonInfos = new List<MyInfo>();
            public List<MyInfo> totalInfos = new List<MyInfo>();

            public class MyInfo
            {
                /// <summary>
                /// record pairs with the table TID that SetData looks up in MissionHofTBL.
                /// </summary>
                public int record;
                public int TID;
            }
        }
    }

    // 패킷 내려온 좌표 기억하기 위해 강제로 만든 클래스
    public class HofPacketCache
    {
        public HofPacketCache()
        {
            // Starts empty so callers can add loaded sub-category IDs without a null check.
            loadedSubCategories = new List<int>();
        }

        public RecordType recordType
        {
            get;
            set;
        }
        public List<int> loadedSubCategories
        {
            get;
            set;
        }
    } 
    #endregion
}
