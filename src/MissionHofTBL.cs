/*
 * Loads the MissionHof table into an in-memory list of rows and answers lookups over it, linking
 * each row's subCategory to the achievement category table. Initialize must run before any static
 * accessor, because every static method reads the shared singleton list through Inst. The
 * parentCategories property and GetCategoryTDataByParentCategoryTID both walk the whole row list
 * on each call and ask AchievementCategoryTBL for category data, so they also need that table to
 * be loaded. Destroy empties the list, so a later Initialize starts from no rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class MissionHofTBL : Singleton<MissionHofTBL>, ITable
{
    // MissionHof.xml
    // 명예의전당

    #region Variables

    public int countMaxPerCategory { get; private set; }
    /// <summary>
    /// Rows in file order, filled only by LoadData; the lookups below return either the first row
    /// or all rows that match a field.
    /// </summary>
    public List<MissionHofTBLData> lst { get; private set; }    // 도전과제 데이터

    #endregion

    #region Properties

    // 부모 카테고리 목록을 반환한다. (중복 제거, 노출 순서 정렬)
    public List<AchievementCategoryTBLData> parentCategories
    {
        // Rebuilt on every read. For each row in list order, the parent of its subCategory is
        // added once by TID, and the result is then sorted by priority. LINQ OrderBy is stable, so
        // parents with equal priority keep the order in which their first row appeared. Rows whose
        // subCategory has no parent are skipped.
        get
        {
            List<AchievementCategoryTBLData> dataList = new List<AchievementCategoryTBLData>();

            for (int i = 0; i < lst.Count; ++i)
            {
                // parent ID를 가진다
                AchievementCategoryTBLData parent = AchievementCategoryTBL.GetParentData(lst[i].subCategory);
                if (parent == null)
                    continue;

                // 중복 추가하지 않는다
                if (dataList.Find(a => a.TID == parent.TID) != null)
                    continue;

                dataList.Add(parent);
            }

            // Order by priority
            IEnumerable<AchievementCategoryTBLData> sortedAgain = dataList.OrderBy(item => item.priority);
            dataList = sortedAgain.ToList();

            return dataList;
        }
    }

    #endregion

    #region Methods

    public MissionHofTBL()
    {
        lst = new List<MissionHofTBLData>();
    }

    public override string ToString()
    {
        return string.Format("MissionHofTBL({0})", lst.Count);
    }
        
    public bool Initialize()
    {
        return LoadData("TBL", "MissionHof");
    }

    public void Destroy()
    {
        if (lst != null)
        {
            lst.Clear();
        }
    }

    public static List<MissionHofTBLData> GetList(int categoryID)
    {
        // Returns a new list, which is empty when no row has this subCategory; the row objects in
        // it are shared with the table.
        List<MissionHofTBLData> tblDatas = Inst.lst.FindAll(a => a.subCategory == categoryID);

        return tblDatas;
    }

    public static MissionHofTBLData GetData(int TID)
    {
        // Returns the first row with this TID, or null when none matches.
        MissionHofTBLData missionHofTblData = Inst.lst.Find(a => a.TID == TID);

        return missionHofTblData;
    }

    // 주어진 부모 카테고리에 속하는 하위 카테고리들 리스트를 반환한다.
    public static List<AchievementCategoryTBLData> GetCategoryTDataByParentCategoryTID(int parentCategoryTID)
    {
        List<AchievementCategoryTBLData> dataList = new List<AchievementCategoryTBLData>();

        // Walks the rows in file order and keeps each subCategory once. For example, two rows that
        // share subCategory 5, whose parent matches, add category 5 a single time.
        foreach (var item in Inst.lst)
        {
            var categoryTData = AchievementCategoryTBL.GetData(item.subCategory);
            if (categoryTData.parentTID == parentCategoryTID
                && dataList.Find(a => a.TID == item.subCategory) == null)
            {
                dataList.Add(categoryTData);
            }
        }

        return dataList;
    }

    #endregion

    #region Private/Protected Methods
    private bool LoadData(string path, string file)
    {
        TableReader tableReader = new TableReader();
        if (!tableReader.Open(path, file, false))
        {
            return false;
        }

        string[] ary;

        Dictionary<int, int> AchievementTypeAchievementIDDictionary = new Dictionary<int, int>();
        while (tableReader.ReadLine(out ary))
        {
            MissionHofTBLData tblData = new MissionHofTBLData();

            int index = 0;

            // Columns are read by position: TID, subCategory, achievementType, subType,
            // descStringID, positionUiType. int.Parse throws on a non-numeric cell, which ends the
            // load.
            tblData.TID = int.Parse(ary[index++]);
            tblData.subCategory = int.Parse(ary[index++]);
            tblData.achievementType = int.Parse(ary[index++]);
            tblData.subType = int.Parse(ary[index++]);
            tblData.descStringID = int.Parse(ary[index++]);

            tblData.positionUiType = int.Parse(ary[index++]);

            lst.Add(tblData);
        }

        var maxValues = AchievementTypeAchievementIDDictionary.Values.ToList();
        int max = 0;
        for (int i = 0; i < maxValues.Count; i++)
        {
            if (max < maxValues[i])
                max = maxValues[i];
        }

        countMaxPerCategory = max;

        tableReader.Close();
        return true;
    }

    #endregion
}
