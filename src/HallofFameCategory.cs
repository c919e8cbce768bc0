/*
 * Hall of fame categories: each HofCategory carries a title, an ID, its own item list and a list
 * of sub-category IDs. HofCategoryList wraps a list of them and gives bounds-tolerant access by
 * position.
 */
using System.Collections.Generic;

/*
 * 명예의 전당 카테고리 클래스.
 */

/// <summary>
/// ex) MyClub
/// + ----------------
/// |      Action + 
/// |   Highlight |
/// |             |
/// + ------------+
/// </summary>
public class HofCategory
{
	public HofCategory(string title, int categoryID)
	{
		this.title = title;
		this.categoryID = categoryID;
        this.itemList = new HofItemList();
        this.subCategoryIDs = new List<int>();
	}

	public string title									{ get; private set; }
	public int categoryID;
    public List<int> subCategoryIDs;
    public List<string> subCategoryStrings
    {
        get
        {
            // Each ID is looked up in AchievementCategoryTBL, and IDs without a row are skipped,
            // so the result can be shorter than subCategoryIDs and positions need not line up.
            List<string> subCategoryStrings = new List<string>();

            for (int i = 0; i < this.subCategoryIDs.Count; i++)
            {
                var achieveCategoryTblData = AchievementCategoryTBL.GetData(subCategoryIDs[i]);
                if (achieveCategoryTblData != null)
                {
                    subCategoryStrings.Add(Manage.Utility.GetString(achieveCategoryTblData.titleID));
                }
            }

            return subCategoryStrings;
        }
    }
	public HofItemList itemList							{ get; private set; }
}

public class HofCategoryList 
{
	public List<HofCategory>	list; 
	public HofCategoryList(List<HofCategory> list)
	{ 
		this.list = list; 
	}
	public HofCategory this[int i]
	{
		get
		{
			return Get(i);
		}
	}
	public int Count
	{
		get
		{
			return this.list == null ? 0 : this.list.Count;
		}
	}
	public HofCategory Get(int index)
	{
		// A null list, or an index at or past Count, yields null rather than throwing.
		if (this.list != null && this.list.Count > index)
			return this.list[index];
		return null;
	}
}
