/*
 * Fills the versus-mode info screen from a VersusInfo: grade, points and rank, or the placement
 * round count during placement, inning buttons for Action matches, and a snapping record carousel
 * of user, pitcher, batter, pitcher-win and home-run rankings. Init must run before Apply, because
 * Apply clears and refills lstUseInning, which Init creates. Apply stores the info and resets
 * selInning, then SetInfo, SetInning and SetPage update the widgets. The chosen inning and type
 * leave through onClickReady, and record taps go out through onClickRecord or onClickRank.
 */
using UnityEngine;
using UnityEngine.UI;
using Lorrotix.UI;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.UI.Extensions;
using Manage;
using MyClub;

public class MyClubVersusModeInfoUI : UIBase
{
    /// <summary>
    /// First carousel page (index 0); a record tap there goes to onClickRank instead of
    /// onClickRecord.
    /// </summary>
    private const int USER_RANKING_PAGE_NUM = 0;
    private const int TOP3_COUNT = 3;
    private const int TOP5_COUNT = 5;

    [SerializeField] Unit.UnitStringUI stringUIs;
    [SerializeField] Image image_Grade;
    [SerializeField] Text text_Grade;
    [SerializeField] Text text_Point;
    [SerializeField] Text text_Rank;
    [SerializeField] Text text_HighlightDesc;
    [SerializeField] Button button_Ready;
    [SerializeField] InningItem[] ui_Innings;
    [SerializeField] Button button_rank;
    [SerializeField] Text text_placementInfo;
    [SerializeField] GameObject group_MainPage;
    [SerializeField] RectTransform recordContents;
    [SerializeField] HorizontalScrollSnap recordScrollSnap;

    /// <summary>
    /// Hidden by SetPage while in placement and shown again otherwise.
    /// </summary>
    [SerializeField] GameObject[] exceptionPagesInPlacement;
    [SerializeField] GameObject[] exceptionPaginationInPlacement;

    [Header("Record - Top3 User Ranking Page")]
    [SerializeField] UserRankingUI[] userRankingUIs;
    [Header("Record - Team Record Page")]
    [SerializeField] UILabel text_TeamRecord;
    [Header("Record - Top3 Pitcher Page")]
    [SerializeField] StatRankingUI[] pitcherRankingUIs;
    [Header("Record - Top3 Batter Page")]
    [SerializeField] StatRankingUI[] batterRankingUIs;
    [Header("Record - Top5 Pitcher Winning Ranking Page")]
    [SerializeField] GeneralRankingUI[] pitcherWinningRankingUIs;
    [Header("Record - Top5 Homerun Ranking Page")]
    [SerializeField] GeneralRankingUI[] homerunRankingUIs;
    [Header("Placement Page")]
    [SerializeField] GameObject group_PlacementPage;

    MyClub.VersusInfo versusInfo;
    /// <summary>
    /// Holds the tID returned by ConvertInning, not a button index; 0 means there is no usable
    /// inning at that index.
    /// </summary>
    int selInning;
    /// <summary>
    /// Usable inning rows in table order; entry i is the data behind ui_Innings[i], which lets
    /// ConvertInning map a button index to a tID.
    /// </summary>
    List<MyClubVersusKindInningData> lstUseInning;

    bool isPlacement;

    MyClubManager myclubMgr { get { return MyClubManager.Inst; } }

    public System.Action<int> onClickRecord;
    public System.Action<int> onClickRank;

    /// <summary>
    /// Receives the versus type, the selected inning tID and versusInfo.isContinue.
    /// </summary>
    public System.Action<int, int, bool> onClickReady;
    public override void Init() {

        base.Init();
        if (null != stringUIs)
            stringUIs.Apply();
        lstUseInning = new List<MyClubVersusKindInningData>();
    }

    /// <summary>
    /// A null info returns at once, leaving the previous screen contents and state in place.
    /// </summary>
    public void Apply(MyClub.VersusInfo info, bool isPlacement)
    {
        if (info == null)
        {
            return;
        }
        
        this.isPlacement = isPlacement;
        // Action screens overwrite this in SetInning; for other types SetInning returns early, so
        // 1 is what OnClickReady sends.
        selInning = 1;
        versusInfo = info;
        lstUseInning.Clear();
        // This shows or hides every inning button first, and for Action types SetInning then
        // narrows which stay visible, so the order matters.
        SetActiveInningSelect(MyClub.VersusType.Action == info.type);
        SetInfo(isPlacement);
        SetInning(isPlacement);
        SetPage(isPlacement);
        UIUtil.SetButtonName(button_Ready, info.isContinue ? UNIT_STR.VS_CONTINUE : UNIT_STR.VS_READY);
    }

    void SetInfo(bool isPlacement) {

        if (null != recordScrollSnap) {
            // Each Apply returns the record carousel to its first page.
            recordScrollSnap.GoToScreen(0);
            recordScrollSnap.UpdateLayout();
        }

        if (!isPlacement)
        {
            UIUtil.SetText(text_Grade, versusInfo.curRank.name);
            UIUtil.SetText(text_Point, Manage.Utility.GetStringFormat(UNIT_STR.MY_POINT_TEXT, 
                Manage.Utility.GetMoneyText(versusInfo.curRank.winPoint)));
            // A rank below 1 counts as unranked and shows the non-rank string.
            UIUtil.SetText(text_Rank, versusInfo.curRank.rank >= 1 ? Manage.Utility.GetStringFormat(UNIT_STR.COMMON_RANK, versusInfo.curRank.rank)
                : Manage.Utility.GetString(UNIT_STR.NON_RANK));

            MyClubVersusGradePointData gradePointData = MyClubVersusGradePointTBL.GetData((int)versusInfo.type, versusInfo.curRank.grade);
            // Without a table row the grade image keeps whatever sprite it had.
            if (gradePointData != null)
            {
                UIUtil.SetImage(image_Grade, MyClub.Utility.GetMyClubAtlas(), gradePointData.icon);
            }
        }
        else
        {
            // Shows the current placement round for this type against the configured maximum
            // count.
            UIUtil.SetText(text_placementInfo, Manage.Utility.GetStringFormat(UNIT_STR.VS_PLACEMENT_MATCH_ROUND_COUNT,
                MyClubManager.Inst.placementMatchRec.GetCurrRound(versusInfo.type)
                , MyClubCommonDefineTBL.GetData(MyClubCommonDefineData.VERSUS_PLACEMENT_MATCH_MAX_COUNT)));
        }

        UIUtil.SetActive(group_PlacementPage, isPlacement);
        UIUtil.SetActive(text_placementInfo, isPlacement);
        UIUtil.SetActive(text_Grade, !isPlacement);
        UIUtil.SetActive(text_Point, !isPlacement);
        UIUtil.SetActive(text_Rank, !isPlacement);
        UIUtil.SetActive(image_Grade, !isPlacement);

        int lastVsRank = 0;
        int addRank = 0;
        // The Highlight type reads the highlight ranking list; any other type, Action included,
        // reads the action list.
        List<Net.MyClubBriefVersusInfo.RankInfo> rankInfos = versusInfo.type != MyClub.VersusType.Highlight ? myclubMgr.briefVersusInfo.lstActionRankInfo : myclubMgr.briefVersusInfo.lstHighlightRankInfo;
        List<PitcherRecord> pitcherRecords = new List<PitcherRecord>();
        List<BatterRecord> batterRecords = new List<BatterRecord>();

        #region Top3 User Ranking Data
        // Filled only when there are at least three slots, and then for every slot. Slots past the
        // list continue from the last real rank: with ranks 1 and 2 and three slots, the third
        // shows 3 with the empty-data text; with no entries the slots show 1, 2, 3.
        if (userRankingUIs != null && 3 <= userRankingUIs.Length)
        {
            for (int i = 0; i < userRankingUIs.Length; i++)
            {
                if (rankInfos.Count - 1 >= i)
                {
                    userRankingUIs[i].Set(rankInfos[i].versusRank, rankInfos[i].userName);
                    lastVsRank = rankInfos[i].versusRank;
                }
                else
                {
                    addRank++;
                    userRankingUIs[i].Set(lastVsRank + addRank, Manage.Utility.GetString(UNIT_STR.INFO_COMMON_ENPTYDATA));
                }
            }
        }
        #endregion Top3 User Ranking Data

        #region Team Record Data
        UIUtil.SetText(text_TeamRecord, Manage.Utility.GetStringFormat(UNIT_STR.STAT_VS_WDL,
            versusInfo.record.winCount, versusInfo.record.drawCount, versusInfo.record.loseCount));
        #endregion Team Record Data

        #region Top3 Pitcher Data
        // When playerSeasonRecord is null, pitcherRecords stays the empty list created above, so
        // every slot takes the empty branch.
        List<PitcherRecord> pitchers = versusInfo.record.playerSeasonRecord == null ? null : versusInfo.record.playerSeasonRecord.pitcherRecords;
        if (pitchers != null)
        {
            pitcherRecords = pitchers.OrderBy(pR => pR.ERA).ToList();
        }
        if (pitcherRankingUIs != null && 3 <= pitcherRankingUIs.Length)
        {
            int rankingNum = 0;
            for (int i = 0; i < pitcherRankingUIs.Length; i++)
            {
                if (pitcherRecords != null && pitcherRecords.Count - 1 >= i)
                {
                    PitcherRecord record = pitcherRecords[i];
                    // Dense ranking: equal ERAs share a number and the next distinct ERA adds one,
                    // so ascending ERAs 2.10, 2.10, 3.00 become 1, 1, 2; empty slots keep counting
                    // up from there.
                    if (i == 0 || (pitcherRecords[i].ERA != pitcherRecords[i - 1].ERA))
                    {
                        rankingNum++;
                    }
                    if (record != null)
                    {
                        string yearPlayerName = Manage.Utility.GetPlayerYearNameText(record.cardTID);
                        // F2 keeps two decimals, e.g. 2.5 shows as 2.50.
                        pitcherRankingUIs[i].Set(rankingNum, yearPlayerName, string.Format("{0:F2}", record.ERA));
                    }
                }
                else
                {
                    rankingNum++;
                    pitcherRankingUIs[i].Set(rankingNum, Manage.Utility.GetString(UNIT_STR.INFO_COMMON_ENPTYDATA), Manage.Utility.GetString(UNIT_STR.INFO_COMMON_ENPTYDATA));
                }
            }
        }
        #endregion Top3 Pitcher Data

        #region Top3 Batter Data
        List<BatterRecord> batters = versusInfo.record.playerSeasonRecord == null ? null : versusInfo.record.playerSeasonRecord.batterRecords;
        if (batters != null)
        {
            IEnumerable<BatterRecord> orderedList = batters.OrderByDescending(bR => bR.AVG);
            batterRecords = orderedList.ToList();
        }
        if (batterRankingUIs != null && 3 <= batterRankingUIs.Length)
        {
            int rankingNum = 0;
            for (int i = 0; i < batterRankingUIs.Length; i++)
            {
                // Averages of 0 or less count as empty, and since the list is sorted descending,
                // every slot after an empty one is empty too. Ties share a rank as for pitchers,
                // so .350, .300, .300 become 1, 2, 2, and F3 shows 0.3 as 0.300.
                if (batterRecords != null && batterRecords.Count - 1 >= i && batterRecords[i].AVG > 0)
                {
                    BatterRecord record = batterRecords[i];
                    string yearPlayerName = Manage.Utility.GetPlayerYearNameText(record.cardTID);
                    if (i == 0 || (batterRecords[i].AVG != batterRecords[i - 1].AVG))
                    {
                        rankingNum++;
                    }

                    batterRankingUIs[i].Set(rankingNum, yearPlayerName, string.Format("{0:F3}", record.AVG));
                }
                else
                {
                    rankingNum++;
                    batterRankingUIs[i].Set(rankingNum, Manage.Utility.GetString(UNIT_STR.INFO_COMMON_ENPTYDATA), Manage.Utility.GetString(UNIT_STR.INFO_COMMON_ENPTYDATA));
                }
            }
        }
        #endregion Top3 Batter Data

        #region Top5 Ranking
        // The Top5 lists need no minimum slot count; a slot keeps its old content when it is null
        // or the manager's top-rank object is null.
        lastVsRank = 0;

        #region Top5 Pitcher Winning Ranking Data
        for (int i = 0; i < pitcherWinningRankingUIs.Length; i++)
        {
            if (myclubMgr.versusPitcherWinTopRank != null && pitcherWinningRankingUIs[i] != null)
            {
                if (myclubMgr.versusPitcherWinTopRank.lst.Count - 1 >= i)
                {
                    pitcherWinningRankingUIs[i].Set(myclubMgr.versusPitcherWinTopRank.lst[i].rank,
                        myclubMgr.versusPitcherWinTopRank.lst[i].name,
                        Manage.Utility.GetPlayerYearNameText(myclubMgr.versusPitcherWinTopRank.lst[i].cardTID),
                        myclubMgr.versusPitcherWinTopRank.lst[i].point);
                    lastVsRank = myclubMgr.versusPitcherWinTopRank.lst[i].rank;
                }
                else
                {
                    // Missing entries keep numbering from the last listed rank, or from 1 when the
                    // list is empty, and a count of -1 makes GeneralRankingUI show its no-record
                    // text.
                    pitcherWinningRankingUIs[i].Set(++lastVsRank, Manage.Utility.GetString(UNIT_STR.NO_INFO), Manage.Utility.GetString(UNIT_STR.NO_RECORD), -1);
                }
            }
        }
        #endregion Top5 Pitcher Winning Ranking Data

        #region Top5 Homerun Ranking Data
        // Reset so the home-run list numbers its missing entries from its own last rank, not from
        // the pitcher list's.
        lastVsRank = 0;

        for (int i = 0; i < homerunRankingUIs.Length; i++)
        {
            if (myclubMgr.versusHomerunTopRank != null && homerunRankingUIs[i] != null)
            {
                if (myclubMgr.versusHomerunTopRank.lst.Count - 1 >= i)
                {
                    homerunRankingUIs[i].Set(myclubMgr.versusHomerunTopRank.lst[i].rank,
                        myclubMgr.versusHomerunTopRank.lst[i].name,
                        Manage.Utility.GetPlayerYearNameText(myclubMgr.versusHomerunTopRank.lst[i].cardTID),
                        myclubMgr.versusHomerunTopRank.lst[i].point);
                    lastVsRank = myclubMgr.versusHomerunTopRank.lst[i].rank;
                }
                else
                {
                    homerunRankingUIs[i].Set(++lastVsRank, Manage.Utility.GetString(UNIT_STR.NO_INFO), Manage.Utility.GetString(UNIT_STR.NO_RECORD), -1);
                }
            }
        }
        #endregion Top5 Homerun Ranking Data

        #endregion Top5 Ranking
    }

    void SetInning(bool isPlacement) {

        // Only Action matches use innings; for other types lstUseInning stays empty.
        if (versusInfo.type != VersusType.Action)
            return;

        int itemIdx = 0;

        List<MyClubVersusKindInningData> infoList = MyClubVersusKindInningTBL.GetDatasByType((int)versusInfo.type);
        if (infoList != null)
        {
            for (int i = 0; i < infoList.Count; i++)
            {
                // Rows switched off take no button, so button i maps to the i-th enabled row, not
                // the i-th table row; enabled rows beyond the last button are dropped.
                if (infoList[i].isOn)
                {
                    if (itemIdx >= ui_Innings.Length)
                        break;

                    lstUseInning.Add(infoList[i]);
                    ui_Innings[itemIdx].Apply(infoList[i]);

                    itemIdx++;
                }
            }
        }

        // Gives 0 when no inning is usable; it is replaced below whenever there are buttons.
        selInning = ConvertInning(0);

        if (ui_Innings!=null &&0< ui_Innings.Length)
        {
            // In placement only the second button stays visible and selected, or the first when
            // fewer than two innings are usable.
            int selInningIdx = isPlacement && lstUseInning.Count > 1 ? 1 : 0;
            selInning = ConvertInning(selInningIdx);

            // Outside placement, buttons past the usable count are hidden; in placement, only the
            // selected button is shown.
            for(int i = 0; i < ui_Innings.Length; i++)
            {
                if (!isPlacement)
                {
                    UIUtil.SetActive(ui_Innings[i].button, i < lstUseInning.Count);
                }
                else
                {                    
                    UIUtil.SetActive(ui_Innings[i].button, (i == selInningIdx ? true : false));
                }
            }
            // Only the chosen button is marked; the buttons filled above were already set
            // unselected by InningItem.Apply.
            ui_Innings[selInningIdx].SetSelect(true);
        }

    }

    /// <summary>
    /// Shows the inning buttons only for Action matches, and the highlight description only for the
    /// other types.
    /// </summary>
    void SetActiveInningSelect(bool isAction)
    {
        for (int i = 0; i < ui_Innings.Length; i++)
        {
            ui_Innings[i].SetActive(isAction);
        }

        UIUtil.SetActive(text_HighlightDesc, !isAction);
    }

    void SetPage(bool isPlacement)
    {
        // In placement every listed page and pagination object is hidden; outside placement they
        // are all shown again.
        foreach (GameObject go in exceptionPagesInPlacement)
        {
            UIUtil.SetActive(go, !isPlacement);
        }

        foreach (GameObject go in exceptionPaginationInPlacement)
        {
            UIUtil.SetActive(go, !isPlacement);
        }
    }
    
    #region Events

    public void OnClickReady() {
        // Blocks only negative values; 0, which ConvertInning returns when nothing is usable, is
        // still sent.
        if (selInning < 0) {
			return;
		}

        if (null != onClickReady)
            onClickReady((int)versusInfo.type, selInning, versusInfo.isContinue);
    }

    public void OnClickRecord()
    {
        if (null == recordScrollSnap)
            return;

        // CurrentPage is zero-based, so curPage is 1-based. In placement pages 2 and 3 become 5,
        // and any value is then capped at 5: in placement CurrentPage 1 gives 2 and then 5;
        // outside it CurrentPage 6 gives 7 and then 5.
        int curPage = recordScrollSnap.CurrentPage + 1;
        if (isPlacement)
        {
            if (curPage == 2 || curPage == 3)
                curPage = 5;
        }
        curPage = Mathf.Min(curPage, 5);

        if (null != onClickRecord)
        {
            // The first page sends the versus type to onClickRank instead; both callbacks fire
            // only when onClickRecord is set.
            if(recordScrollSnap.CurrentPage == USER_RANKING_PAGE_NUM)
            {
                if (null != onClickRank)
                    onClickRank((int)versusInfo.type);
            }
            else
                onClickRecord(curPage);
        }
    }

    /// <summary>
    /// inningIdx is a button index; selInning gets that button's tID, or 0 when the index has no
    /// usable inning.
    /// </summary>
    public void OnClickInning(int inningIdx) {
		selInning = ConvertInning(inningIdx);
		
		for (int i=0; i<ui_Innings.Length; i++) {
            if (i == inningIdx)
                ui_Innings[i].SetSelect(true);
            else
                ui_Innings[i].SetSelect(false);
        }
	}
    #endregion Events

	/// <summary>
	/// Indexes past the usable list give 0 rather than throwing.
	/// </summary>
	int ConvertInning(int idx) {
		if(lstUseInning.Count<=idx) {
			return 0;
		}

		return lstUseInning[idx].tID;
	}


    [System.Serializable]
    public class UserRankingUI
    {
        [SerializeField] UILabel text_RankingNum;
        [SerializeField] UILabel text_UserName;

        /// <summary>
        /// Rank 1 uses the top-rank format, and every other rank the general rank format.
        /// </summary>
        public void Set(int rankingNum, string userName)
        {
            UIUtil.SetText(text_RankingNum, Manage.Utility.GetStringFormat(rankingNum == 1 ? UNIT_STR.VS_TOP1 : UNIT_STR.VS_RANK_NUM, rankingNum));
            UIUtil.SetText(text_UserName, userName);
        }
    }

    [System.Serializable]
    public class StatRankingUI
    {
        [SerializeField] UILabel text_RankingNum;
        [SerializeField] UILabel text_UserName;
        [SerializeField] UILabel text_Stat;

        public void Set(int rankingNum, string yearPlayerName, string statStr)
        {
            UIUtil.SetText(text_RankingNum, Manage.Utility.GetStringFormat(rankingNum == 1 ? UNIT_STR.VS_TOP1 : UNIT_STR.VS_RANK_NUM, rankingNum));
            UIUtil.SetText(text_UserName, yearPlayerName);
            UIUtil.SetText(text_Stat, statStr);
        }
    }

    [System.Serializable]
    public class GeneralRankingUI
    {
        const int OMISSION_BYTE = 18;

        [SerializeField] Text text_RankingNum;
        [SerializeField] Text text_UserName;
        [SerializeField] Text text_YearPlayerName;
        [SerializeField] Text text_Count;

        public void Set(int ranking, string userName, string yearPlayerName,int count)
        {
            // Names whose GetTextLength exceeds OMISSION_BYTE keep only their first 9 characters
            // and are wrapped by the VS_NAME_OMISSION format.
            if (Manage.Utility.GetTextLength(userName) > OMISSION_BYTE)
            {
                userName = userName.Substring(0, 9);
                userName = Manage.Utility.GetStringFormat(UNIT_STR.VS_NAME_OMISSION, userName);
            }

            int userNameLen = Manage.Utility.GetTextLength(userName);

            UIUtil.SetText(text_RankingNum, Manage.Utility.GetStringFormat(ranking == 1 ? 930377 : 930378, ranking));
            UIUtil.SetText(text_UserName, userName);
            UIUtil.SetText(text_YearPlayerName, yearPlayerName);
            // A count of 0 or more gets group separators, e.g. 12345 as 12,345 under an English
            // culture; a negative count shows the no-record string.
            UIUtil.SetText(text_Count, count >= 0 ? string.Format("{0:n0}", count) : Manage.Utility.GetString(UNIT_STR.VS_RANK_NO_RECORD));
        }
    }

    [System.Serializable]
    public class InningItem{
		public Lorrotix.UI.UIButton button;
        public Lorrotix.UI.UISprite image_FG;
        public Lorrotix.UI.UILabel text_Name;
		
		public void Apply(MyClubVersusKindInningData data) {
			
			// A null row hides the button; otherwise the item starts unselected and shows its
			// localized name.
			if(data == null ){
				SetActive(false);
				return;
			}               
            
			SetSelect(false);
			UIUtil.SetText(text_Name, Manage.Utility.GetString(data.stringID));
        }
        public void SetSelect(bool bSelect)
        {
            // Image and label are each optional, and a missing one is skipped.
            ColorUnit.State state = bSelect ? ColorUnit.State.SELECT : ColorUnit.State.DEFAULT;

            if (null != image_FG)
                image_FG.SetColorOption(state);
            if (null != text_Name)
                text_Name.SetColorOption(state);
        }
        public void SetActive(bool bActive)
        {
            UIUtil.SetActive(button, bActive);
        }
    }

}
