/*
 * 명예의 전당 ( =도감값 ) 아이템 클래스.
 */

public class HofItem
{
	public int				subCategory;			// 추가값.
	public int				achievementGroupTID;								// hall_of_fame TID.
    public int              achievementType;                                    // 통합 / 주간 / 시즌
    public int				accountID;
    public int              accountLevel;
    public long             accountExp;
    public int              emblemTID;
    public int              myTotalRecord;
    public int              mySeasonRecord;                                     // 시즌 내 내 기록
	public int				record;												// 상위 8등급의 기록.
    public PositionType     positionType;                                       // 이펙트에 따라 달라지는 poistion ui type.
	public string			accountName;
    public string title;
    public string subTitle;
    public enum SubCategoryType
    {
        MyClub_Action = 104,
        MyClub_Highlight = 105,
    }
    public enum PositionType
    {
        Batter = 1,
        Pitcher,
        Runner,
    }

    public HofItem() { }

    /// <summary>
    /// Fills only the table-defined fields; account and record data arrive later through Set.
    /// </summary>
    public HofItem(MissionHofTBLData tblData)
    {
        achievementGroupTID = tblData.TID;
        achievementType = tblData.achievementType;
        subTitle = Manage.Utility.GetString(tblData.descStringID);
        subCategory = tblData.subCategory;
        // Casts without range checking, so an unknown table value becomes an unnamed PositionType.
        positionType = (PositionType)tblData.positionUiType;
    }
	
	/// <summary>
	/// Copies only the ranking fields; type, category, titles, levels and personal records keep
	/// their own values.
	/// </summary>
	public void Set(HofItem item)
	{
		if (item == null)
			return;

		achievementGroupTID = item.achievementGroupTID;
		accountID = item.accountID;
        accountExp = item.accountExp;
        emblemTID = item.emblemTID;
		record = item.record;
		accountName = item.accountName;
	}

	/// <summary>
	/// 명예의 전당의 항목별 보상.
	/// </summary>
	public struct Reward
	{
        /// <summary>
        /// 주간 보상.
        /// </summary>
        public int				weekRecord;
        /// <summary>
        /// 통합 보상.
        /// </summary>
        public int				totalRecord;
	}
}
