/*
 * Shows the detail panel for one main-menu mode. The panel has a background, up to three stat
 * rows, ranking tabs and a short ranked list. The mode is the integer set by SetContentsNo, and
 * every switch dispatches on it: 0 quick match, 1 my club, 2 league, 4 event, 5 challenge, as the
 * skin types name them. ApplyMainInfo runs a full redraw and resets to the first tab, while tab
 * clicks redraw only tab states and ranked rows. Stat and ranker values are read from the mode
 * managers. The ranker set last shown is kept so detail clicks can resolve an account.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using Manage;
using Unit;

public class MainMenuModeInfoUI : UIBase
{
    /// <summary>
    /// One stat row: a title label, a main value label and an optional sub label.
    /// </summary>
    [Serializable] public class DataItemUI
    {
        public Text text_Title = null; 	  // 타이틀.
        public Text text_MainDesc = null; // 데이터 설명.
        public Text text_SubDesc = null;  // 서브 설명.

        /// <summary>
        /// Resolves the title text through Utility.GetString, then uses the string overload so both
        /// paths treat the sub label alike.
        /// </summary>
        public void Set(int titleID, string mainDesc, string subDesc = null)
        {
            Set(Utility.GetString(titleID), mainDesc, subDesc);
        }

        public void Set(string title, string mainDesc, string subDesc = null)
        {
            UIUtil.SetText(text_Title, title);
            UIUtil.SetText(text_MainDesc, mainDesc);
            // The sub label is hidden when subDesc is null or empty, and its text is still
            // overwritten, so a row reused without a sub value never keeps an old one.
            UIUtil.SetActive(text_SubDesc, !string.IsNullOrEmpty(subDesc));
            UIUtil.SetText(text_SubDesc, subDesc);
        }
    }

    /// <summary>
    /// One ranking tab button and its caption.
    /// </summary>
    [Serializable] public class RankTabItemUI
    {
        public Button button_Object = null; // 버튼 오브젝트.
        public Text text_Name   = null;	    // 텍스트 이름.

        public void SetName(int nameID)
        {
            UIUtil.SetText(text_Name, nameID);
        }

        /// <summary>
        /// The selected tab is made non-interactable and tinted with the NotInteractable color
        /// state, so clicking the tab already shown does nothing; the other tabs get the normal
        /// state back.
        /// </summary>
        public void Adjust(bool bSelect)
        {
            button_Object.interactable = !bSelect;
            ColorSetterUtil.SetColorSetter(button_Object, bSelect ? 
                ColorSetter.State.NotInteractable : ColorSetter.State.Normal);
        }
    }
    
    /// <summary>
    /// One row of the ranked list: the account name, per-place decorations and a numeric rank
    /// label.
    /// </summary>
    [Serializable] public class RankItmeUI
    {
        public Text text_AccountName       = null;  // 랭커 계정 이름.
        public GameObject[] go_RankingGroups = null; // 랭킹 그룹.
        public Text text_Ranking            = null;  // 랭킹.

        /// <summary>
        /// Only the decoration at index ranking-1 is active, and the numeric label shows only from
        /// 4 upward. For ranking 2, group 1 is on and the number is hidden. For ranking 5 the
        /// number is shown, and a group is active only if the array has at least five entries.
        /// </summary>
        public void Set(string accountName, int ranking)
        {
            UIUtil.SetText(text_AccountName, accountName);
            for (int i = 0; i < go_RankingGroups.Length; i++)
                go_RankingGroups[i].SetActive(ranking == i+1);
            UIUtil.SetText(text_Ranking, 930274, ranking);
            UIUtil.SetActive(text_Ranking, ranking >= 4);
        }
    }

    /// <summary>
    /// Data holder for the mode summary. MainMenuSceneUI creates one in Init, and ApplyMainInfo
    /// checks the passed instance only against null.
    /// </summary>
    public class MainMenuInfo
    {
        public bool isMyClubCreate = true;

        // 재능.
        public int mostTeamTID  = 0; 	// 가장 많이 플레이한 팀.
        public int mostCount    = 0; 	// 가장 많이 플레이 횟수.

        // 승률.
        public int bestWinTeamTID = 0;  // 가장 높은 승률 팀.
        public float bestWinRate = 0.0f; // 승률.

        // 방어율.
        public int bestERATeamTID = 0;  // 가장 낮은 방어율 팀.
        public float bestERA = 0.0f;     // 방어율.

        // 나의 클럽.
        public int myActionRank = 0;		// 액션 오브젝트 랭킹. 0은 무랭킹.
        public int myHighlightRank = 0;	// 하이라이트 오브젝트 랭킹. 0은 무랭킹.
        public int myOverall = 0;  		// 종합전력 평가.

        public RankerEx rankerTab1 = new RankerEx(); // 1번째 랭커.
        public RankerEx rankerTab2 = new RankerEx();	// 2번째 랭커.

        public class RankerEx
        {
            public Ranker ranker1st;
            public Ranker ranker2nd;
            public Ranker ranker3rd;

            /// <summary>
            /// Creates all three ranker slots so callers can fill their fields without null checks.
            /// </summary>
            public RankerEx()
            {
                ranker1st = new Ranker();
                ranker2nd = new Ranker();
                ranker3rd = new Ranker();
            }
        }

        public class Ranker
        {
            public string accountName;	// 계정 이름.
            public int emblemTID; 		// 심볼.
        }
    }

    /// <summary>
    /// go_BeforeCreate and go_AfterCreate are swapped by ApplyGroup, which only the my club path
    /// calls.
    /// </summary>
    [SerializeField] GameObject go_BeforeCreate = null;
    [SerializeField] GameObject go_AfterCreate  = null;
    /// <summary>
    /// Hidden by ApplyMyClubRank when the current tab has no ranker list.
    /// </summary>
    [SerializeField] GameObject go_RankingGroup = null;

    [SerializeField] DataItemUI[] dataItemUIs = null;
    [SerializeField] RankItmeUI[] rankItmeUIs = null;
    [SerializeField] RankTabItemUI[] rankTabUIs = null;
    [SerializeField] UnitTweener unit_Tweener = null;
    [SerializeField] Image image_Background = null;

    /// <summary>
    /// Mode number that selects every switch branch below; set through SetContentsNo before
    /// ApplyMainInfo.
    /// </summary>
    int contentsNo;
    /// <summary>
    /// Index of the selected rank tab (0 or 1 from the tab buttons). ApplyMainInfo resets it to 0,
    /// and the rank methods use it to pick the ranker list.
    /// </summary>
    int curTab;
    /// <summary>
    /// Set only by ApplyMyClubRank and ApplyChallengeRank, and read by OnRankerDetail to find the
    /// clicked account.
    /// </summary>
    MainMenu.RankerEx curRankers;
    MainMenuInfo mainMenuInfo;

    /// <summary>
    /// Receives the mode number and the clicked entry index from OnClickEnter.
    /// </summary>
    public Action<int, int> onEnter;

    public void SetContentsNo(int contentsNo)
    {
        this.contentsNo = contentsNo;
    }

    /// <summary>
    /// Re-resolves only the background image, picking up whatever resource the skin utility returns
    /// now.
    /// </summary>
    public void Refresh()
    {
        ApplyBackground();
    }

    /// <summary>
    /// Puts the tweener back at its begin state, so a later ApplyMainInfo plays the panel animation
    /// from the start.
    /// </summary>
    public void Apply()
    {
        if(null != unit_Tweener)
            unit_Tweener.SetBeginState();
    }

    /// <summary>
    /// The instance is stored before the null check, so a null argument clears the stored info and
    /// returns without redrawing or animating.
    /// </summary>
    public void ApplyMainInfo(MainMenuInfo mainMenuInfo)
    {
        this.mainMenuInfo = mainMenuInfo;

        if (mainMenuInfo == null)
            return;

        // Every new info starts on the first tab, whatever tab was selected before.
        curTab = 0;

        ApplyBackground();
        RefreshData();
        // Tab names are written before AdjustTab sets their selected state, and the ranked rows
        // are drawn last using curTab.
        ApplyRankTab();
        AdjustTab();
        RefreshRank();

        if (null != unit_Tweener)
            unit_Tweener.PlayForward();
    }

    #region Private
    #region Utility.
    void ApplyGroup(bool isCreate)
    {
        UIUtil.SetActive(go_BeforeCreate, !isCreate);
        UIUtil.SetActive(go_AfterCreate, isCreate);
    }

    /// <summary>
    /// Values with no case, such as 3, leave the current background image unchanged.
    /// </summary>
    void ApplyBackground()
    {
        switch (contentsNo)
        {
            case 0: UIUtil.SetImage(image_Background, Manage.Skin.Utility.GetResource(SkinType.MainSub_QuickMatch)); break;
            case 1: UIUtil.SetImage(image_Background, Manage.Skin.Utility.GetResource(SkinType.MainSub_MyClub)); break;
            case 2: UIUtil.SetImage(image_Background, Manage.Skin.Utility.GetResource(SkinType.MainSub_League)); break;
            case 4: UIUtil.SetImage(image_Background, Manage.Skin.Utility.GetResource(SkinType.MainSub_Event)); break;
            case 5: UIUtil.SetImage(image_Background, Manage.Skin.Utility.GetResource(SkinType.MainSub_Challenge)); break;
        }
    }
    #endregion


    #region 표시 관련.
    /// <summary>
    /// Quick match (0) has no case here, so its tab captions are left as they are.
    /// </summary>
    void ApplyRankTab()
    {
        switch (contentsNo)
        {
            case 1: ApplyMyClubTab(); break;
            case 2: ApplyLeagueTab(); break;
            case 4: ApplyEventModeTab(); break;
            case 5: ApplyChallengeTab(); break;
        }
    }

    void RefreshData()
    {
        switch (contentsNo)
        {
            case 0: ApplyQuickMatch(); break;
            case 1: ApplyMyClub(); break;
            case 2: ApplyLeague(); break;
            case 4: ApplyEventMode(); break;
            case 5: ApplyChallenge(); break;
        }
    }

    void RefreshRank()
    {
        switch (contentsNo)
        {
            case 1: ApplyMyClubRank(); break;
            case 2: ApplyLeagueRank(); break;
            case 4: ApplyEventModeRank(); break;
            case 5: ApplyChallengeRank(); break;
        }
    }

    /// <summary>
    /// Each of the three rows is filled only if the array has that index and the entry is not null,
    /// so a shorter array just skips the missing rows.
    /// </summary>
    void ApplyQuickMatch()
    {
        if(null == dataItemUIs)
            return;

        QuickMatch.MainMenuInfo info = DataCenter.Inst.quickMatchMgr.mainMenuInfo;

        if (0 < dataItemUIs.Length && dataItemUIs[0] != null)
        {
            // A team TID of 0 or less means no recorded team, and the row gets the fallback string
            // with no sub line.
            if (0 < info.mostTeamTID)
            {
                string teamName = Utility.GetTeamNameFromTeamTID(info.mostTeamTID, false, false);
                dataItemUIs[0].Set(929029, teamName, Utility.GetStringFormat(929041, info.mostCount));
            }
            else
            {
                dataItemUIs[0].Set(929029, Utility.GetString(929040)); // N/A.
            }
        }

        if (1 < dataItemUIs.Length && dataItemUIs[1] != null)
        {
            if (0 < info.bestWinTeamTID)
            {
                string teamName = Utility.GetTeamNameFromTeamTID(info.bestWinTeamTID, false, false);
                dataItemUIs[1].Set(929030, teamName, Utility.GetStringFormat(929042, info.bestWinRate));
            }
            else
            {
                dataItemUIs[1].Set(929030, Utility.GetString(929040)); // N/A.
            }
        }

        if (2 < dataItemUIs.Length && dataItemUIs[2] != null)
        {
            if (0 < info.bestERATeamTID)
            {
                string teamName = Utility.GetTeamNameFromTeamTID(info.bestERATeamTID, false, false);
                // The ERA is shown with two decimals: 2.5 becomes "2.50" and 3.456 becomes "3.46".
                dataItemUIs[2].Set(929031, teamName, $"{info.bestERA:0.00}");
            }
            else
            {
                dataItemUIs[2].Set(929031, Utility.GetString(929040)); // N/A.
            }
        }
    }

    void ApplyMyClub()
    {
        if (null == dataItemUIs)
            return;

        // When no club exists, only the before-create group is shown and the stat rows are left
        // untouched.
        bool isCreate = Singleton<MyClubManager>.Inst.isCreate;
        ApplyGroup(isCreate);
        if (isCreate == false)
            return;

        MyClub.MainMenuInfo info = Singleton<MyClubManager>.Inst.mainMenuInfo;

        if (0 < dataItemUIs.Length && dataItemUIs[0] != null)
        {
            // A rank of 0 or less shows the fallback string instead of a formatted rank.
            if (0 < info.myActionRank)
            {
                dataItemUIs[0].Set(929032, Utility.GetStringFormat(929043, info.myActionRank));
            }
            else
            {
                dataItemUIs[0].Set(929032, Utility.GetString(929040)); // N/A.
            }
        }

        if (1 < dataItemUIs.Length && dataItemUIs[1] != null)
        {
            if (0 < info.myHighlightRank)
            {
                dataItemUIs[1].Set(929033, Utility.GetStringFormat(929043, info.myHighlightRank));
            }
            else
            {
                dataItemUIs[1].Set(929033, Utility.GetString(929040)); // N/A.
            }
        }

        if (2 < dataItemUIs.Length && dataItemUIs[2] != null)
        {
            // Overall uses a different fallback string from the two rank rows when it is 0 or
            // less.
            if (0 < info.myOverall)
                dataItemUIs[2].Set(929034, info.myOverall.ToString());
            else
                dataItemUIs[2].Set(929034, Utility.GetString(929055)); // N/A
        }
    }

    /// <summary>
    /// League rows carry fixed titles and one fixed message; no league data is read.
    /// </summary>
    void ApplyLeague()
    {
        if (null == dataItemUIs)
            return;

        if (0 < dataItemUIs.Length && dataItemUIs[0] != null)
        {
            dataItemUIs[0].Set(929035, Utility.GetString(929054)); // 아직 리그가 열리지 않았습니다.
        }

        if (1 < dataItemUIs.Length && dataItemUIs[1] != null)
        {
            dataItemUIs[1].Set(929036, Utility.GetString(929054)); // 아직 리그가 열리지 않았습니다.
        }

        if (2 < dataItemUIs.Length && dataItemUIs[2] != null)
        {
            dataItemUIs[2].Set(929037, Utility.GetString(929054)); // 아직 리그가 열리지 않았습니다.
        }
    }

    void ApplyEventMode()
    {
        if (null == dataItemUIs)
            return;

        if (0 < dataItemUIs.Length && dataItemUIs[0] != null)
        {
            dataItemUIs[0].Set(929038, Utility.GetString(929054));
        }

        if (1 < dataItemUIs.Length && dataItemUIs[1] != null)
        {
            dataItemUIs[1].Set(929039, Utility.GetString(929054));
        }
    }

    void ApplyChallenge()
    {
        if (null == dataItemUIs)
            return;

        // The local variable hides the stored mainMenuInfo field; these values come from the
        // challenge manager.
        Challenge.MainMenuInfo mainMenuInfo = Singleton<ChallengeManager>.Inst.GetMainMenuInfo();

        if (0 < dataItemUIs.Length && dataItemUIs[0] != null)
        {
            dataItemUIs[0].Set(960002, mainMenuInfo.isValid ?
                Challenge.Utility.GetContentName(Challenge.Mode.Weekly, mainMenuInfo.tID) :
                Utility.GetString(929040)); // N/A.
        }

        if (1 < dataItemUIs.Length && dataItemUIs[1] != null)
        {
            // The rank and achievement rows show "-" unless the info is valid and the value is
            // above 0; for example a valid rank of 0 still shows "-".
            dataItemUIs[1].Set(Utility.GetStringFormat(960004, Utility.GetString(960002)), // 주간 챌린지 순위
                mainMenuInfo.isValid && mainMenuInfo.rank > 0 ? mainMenuInfo.rank.ToString() : "-");
        }

        if (2 < dataItemUIs.Length && dataItemUIs[2] != null)
        {
            dataItemUIs[2].Set(Utility.GetStringFormat(960005, Challenge.Utility.GetAchievementName(Singleton<ChallengeManager>.Inst.weeklyList.achievementKind)), // [승리] 클리어 수
                mainMenuInfo.isValid && mainMenuInfo.achieveValue > 0 ? mainMenuInfo.achieveValue.ToString() : "-");
        }
    }

    /// <summary>
    /// Fills the list from the my club rankers for curTab and keeps that set in curRankers for
    /// detail clicks.
    /// </summary>
    void ApplyMyClubRank()
    {
        if(null == rankItmeUIs)
            return;

        MyClub.MainMenuInfo info = Singleton<MyClubManager>.Inst.mainMenuInfo;
        curRankers = info.rankers;
        List<MainMenu.Ranker> rankerList = curRankers.Get(curTab);

        // A null list for the tab hides the whole ranking group.
        UIUtil.SetActive(go_RankingGroup, rankerList != null);
        if(null == rankerList)
            return;

        // Rows are written up to the shorter of the ranker list and the row array; rows past the
        // list's count keep their previous content.
        for (int i = 0; i < rankerList.Count; ++i)
        {
            if (i + 1 <= rankItmeUIs.Length && rankItmeUIs[i] != null)
            {
                MainMenu.Ranker ranker = rankerList == null || i + 1 > rankerList.Count ? null : rankerList[i];
                if (ranker != null && ranker.isValid)
                    rankItmeUIs[i].Set(ranker.accountName, ranker.ranking);
                else
                    rankItmeUIs[i].Set(Utility.GetString(929056), i + 1); // N/A.
            }
        }
    }

    /// <summary>
    /// League and event modes read no data and fill every row with the placeholder name, ranked 1
    /// to the row count.
    /// </summary>
    void ApplyLeagueRank()
    {
        if (null == rankItmeUIs)
            return;

        for (int i = 0; i < rankItmeUIs.Length; ++i)
        {
            rankItmeUIs[i].Set(Utility.GetString(929056), i + 1); // N/A.
        }
    }

    void ApplyEventModeRank()
    {
        if (null == rankItmeUIs)
            return;

        for (int i = 0; i < rankItmeUIs.Length; ++i)
        {
            rankItmeUIs[i].Set(Utility.GetString(929056), i + 1); // N/A.
        }
    }

    void ApplyChallengeRank()
    {
        if (null == rankItmeUIs)
            return;

        // Stores the challenge ranker set so OnRankerDetail can resolve clicks in this mode too.
        curRankers = Singleton<ChallengeManager>.Inst.rankers;
        List<MainMenu.Ranker> rankerList = curRankers.Get(curTab);
        
        if(null == rankerList)
            return;

        for (int i = 0; i < rankerList.Count; ++i)
        {
            if (i + 1 <= rankItmeUIs.Length && rankItmeUIs[i] != null)
            {
                MainMenu.Ranker ranker = rankerList == null || i + 1 > rankerList.Count ? null : rankerList[i];
                if (ranker != null && ranker.isValid)
                    rankItmeUIs[i].Set(ranker.accountName, ranker.ranking);
                else
                    rankItmeUIs[i].Set(Utility.GetString(929056), i + 1); // N/A.
            }
        }
    }

    void ApplyLeagueTab()
    {
        if(null == rankTabUIs)
            return;

        if (0 < rankTabUIs.Length && rankTabUIs[0] != null)
        {
            rankTabUIs[0].SetName(929050);
        }

        if (1 < rankTabUIs.Length && rankTabUIs[1] != null)
        {
            rankTabUIs[1].SetName(929051);
        }
    }

    void ApplyMyClubTab()
    {
        if (null == rankTabUIs)
            return;

        if (0 < rankTabUIs.Length && rankTabUIs[0] != null)
        {
            rankTabUIs[0].SetName(929048);
        }

        if (1 < rankTabUIs.Length && rankTabUIs[1] != null)
        {
            rankTabUIs[1].SetName(929049);
        }
    }


    void ApplyEventModeTab()
    {
        if (null == rankTabUIs)
            return;

        if (0 < rankTabUIs.Length && rankTabUIs[0] != null)
        {
            rankTabUIs[0].SetName(929052);
        }

        if (1 < rankTabUIs.Length && rankTabUIs[1] != null)
        {
            rankTabUIs[1].SetName(929053);
        }
    }

    /// <summary>
    /// The challenge mode names only the first tab.
    /// </summary>
    void ApplyChallengeTab()
    {
        if (null == rankTabUIs)
            return;

        if (0 < rankTabUIs.Length && rankTabUIs[0] != null)
        {
            rankTabUIs[0].SetName(960002);
        }
    }

    /// <summary>
    /// Marks the tab at curTab as selected and every other tab as normal.
    /// </summary>
    void AdjustTab()
    {
        if(null == rankTabUIs)
            return;

        for (int i = 0; i < rankTabUIs.Length; ++i)
        {
            rankTabUIs[i].Adjust(i == curTab);
        }
    }

    /// <summary>
    /// A tab change redraws only the tab states and ranked rows; the stat rows stay as they were.
    /// </summary>
    void OnRankTabChange(int tabID)
    {
        curTab = tabID;

        AdjustTab();
        RefreshRank();
    }
    #endregion

    #region UI Events.
    /// <summary>
    /// Reports the mode and entry index to whoever subscribed; nothing happens when no handler is
    /// set.
    /// </summary>
    public void OnClickEnter(int index)
    {
        if (onEnter != null)
            onEnter(contentsNo, index);
    }

    public void OnClickRankTab_1()
    {
        OnRankTabChange(0);
    }

    public void OnClickRankTab_2()
    {
        OnRankTabChange(1);
    }

    /// <summary>
    /// Works only in modes 1 and 5, the modes whose rank methods set curRankers, and only after one
    /// of them has run. It uses the list for the currently selected tab.
    /// </summary>
    void OnRankerDetail(int index)
    {
        if (null == curRankers || (contentsNo != 1 && contentsNo != 5))
            return;

        List<MainMenu.Ranker> rankerList = curRankers.Get(curTab);
        if (null == rankerList)
            return;

        // Out-of-range indices resolve to no ranker, so clicking a row beyond the list sends
        // nothing.
        MainMenu.Ranker ranker = index < 0 || index >= rankerList.Count ? null : rankerList[index];

        // Only a valid ranker triggers the lineup request, keyed by that ranker's account ID.
        if (ranker != null && ranker.isValid)
            Singleton<DataGlobalProtocol>.Inst.OnSend_R_VERSUS_USER_LINEUP(ranker.accountID);
    }

    /// <summary>
    /// The five detail buttons map to list indices 0 to 4 in row order.
    /// </summary>
    public void OnClickDetailRanking1()
    {
        OnRankerDetail(0);
    }

    public void OnClickDetailRanking2()
    {
        OnRankerDetail(1);
    }

    public void OnClickDetailRanking3()
    {
        OnRankerDetail(2);
    }

    public void OnClickDetailRanking4()
    {
        OnRankerDetail(3);
    }

    public void OnClickDetailRanking5()
    {
        OnRankerDetail(4);
    }
    #endregion
    #endregion
}
