/*
 * Shows the selectable teams as a snapping carousel. Init fills setInfo.lstTeams from the usable
 * rows of QuickMatchTeamTBL and wires the list's page callbacks. Apply records the start team and
 * either rebuilds the carousel or re-centres it on a team. When a page settles, OnPageChangeEnd
 * styles the centre and its neighbours and then reports the team twice: first through
 * onPageChanged, which becomes onChangeTeam, and then through onPageChangeEnd, which becomes
 * onSelectTeam. setInfo holds the list, the start team and the selected team, and both classes
 * read and write it.
 */
using Lorrotix.UI;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.UI.Extensions;

public class QuickMatchTeamListUI : UIBase
{
    [SerializeField]
    ListUI uiList;

    [Serializable]
    public class ListUI
    {
        [SerializeField]
        Unit.UnitScrollRectUI unitScollRect;
        [SerializeField]
        VerticalScrollSnap scrollSnap;

        [SerializeField]
        GameObject goLeftArrow;
        [SerializeField]
        GameObject goRightArrow;

        /// <summary>
        /// Only onPageChanged and onPageChangeEnd are set by the outer class, so onPageChangeStart
        /// stays unset unless assigned elsewhere.
        /// </summary>
        public Action onPageChangeStart;
        public TeamSelect.dgOnTeamSelect onPageChanged;
        public TeamSelect.dgOnTeamSelect onPageChangeEnd;


        GameObjectPool poolPagination;

        public void Init()
        {
            if (unitScollRect != null)
            {
                unitScollRect.Init();
            }
        }

        public void Clear()
        {

        }

        public void Apply(TeamSelect.SetInfo setInfo, int selTeamTID, bool changed)
        {
            // The list is rebuilt when it has no items or when the caller says the data changed.
            // Otherwise the existing items are only re-centred.
            if (unitScollRect.count <= 0 || changed)
            {
                ApplyScroll(setInfo, selTeamTID);
            }
            else
            {
                RefreshScroll(setInfo, selTeamTID);
            }
        }

        public void ResetPage()
        {
            scrollSnap.ResetPage();
        }

        void ApplyScroll(TeamSelect.SetInfo setInfo, int selTeamTID)
        {
            unitScollRect.SetActive(false);
            unitScollRect.RemoveAll();

            // If no item matches the start team, the carousel starts at index 0.
            int startIndex = 0;
            List<TeamSelect.TeamBase> lstTeams = setInfo.lstTeams;
            for (int idx = 0; idx < lstTeams.Count; ++idx)
            {
                TeamSelectItemUI item = unitScollRect.AddItem<TeamSelectItemUI>();
                if (item != null)
                {
                    item.onClickItem = OnPageClikced;
                    // Each item gets its list index, and OnPageChanged compares that index with
                    // the page number.
                    item.Apply(lstTeams[idx], idx, TeamSelectItemUI.SizeType._430);

                    if (item.teamData.teamTID == setInfo.startTeam.teamTID)
                    {
                        startIndex = idx;
                    }
                }
            }

            if (scrollSnap != null)
            {
                scrollSnap.Initialize();
                scrollSnap.StartingScreen = startIndex;
                // Listeners are removed before they are added, so repeated rebuilds never register
                // the same handler twice.
                scrollSnap.OnSelectionChangeStartEvent.RemoveListener(OnPageChangeStart);
                scrollSnap.OnSelectionChangeEndEvent.RemoveListener(OnPageChangeEnd);
                scrollSnap.OnSelectionPageChangedEvent.RemoveListener(OnPageChanged);
                scrollSnap.OnSelectionChangeStartEvent.AddListener(OnPageChangeStart);
                scrollSnap.OnSelectionChangeEndEvent.AddListener(OnPageChangeEnd);
                scrollSnap.OnSelectionPageChangedEvent.AddListener(OnPageChanged);
                scrollSnap.GoToScreen(startIndex);
            }
            // This call runs directly, even without a scroll snap, so the start page gets its
            // styling and callbacks without waiting for a scroll event.
            OnPageChangeEnd(startIndex);

            unitScollRect.SetActive(true);
        }

        void RefreshScroll(TeamSelect.SetInfo setInfo, int selTeamTID)
        {
            // A team id below 1, or the team that is already selected, leaves the carousel as it
            // is.
            if (selTeamTID < 1)
            {
                return;
            }
            if (setInfo.selectedTeam.isValid && setInfo.selectedTeam.teamTID == selTeamTID)
            {
                return;
            }

            unitScollRect.SetActive(false);

            int startIndex = 0;
            // The loop does not stop at a match. It records the matching item as the selected team
            // and its index as the page.
            for (int i = 0; i < unitScollRect.count; ++i)
            {
                TeamSelectItemUI item = unitScollRect.FindItem<TeamSelectItemUI>(i);
                if (item != null && item.teamData.teamTID == selTeamTID)
                {
                    setInfo.selectedTeam.Set(item.teamData);
                    startIndex = i;
                }
            }
            if (!setInfo.selectedTeam.isValid)
            {
                // If no team is selected, the carousel falls back to the middle item. For example,
                // 9 items give CeilToInt(4.5), which is 5, and 10 items also give 5.
                startIndex = Mathf.CeilToInt(unitScollRect.count * 0.5f);
            }

            if (scrollSnap != null)
            {
                // Only StartingScreen is set here. The actual scroll happens in OnPageChanged,
                // which calls GoToScreen when the current page differs.
                scrollSnap.StartingScreen = startIndex;
                OnPageChangeEnd(startIndex);
            }

            unitScollRect.SetActive(true);
        }

        /// <summary>
        /// A click only scrolls to the item. The selection callbacks fire later through the snap's
        /// end event.
        /// </summary>
        public void OnPageClikced(int pageNo)
        {
            if (scrollSnap != null)
            {
                scrollSnap.GoToScreen(pageNo);
            }    
        }

        public void OnPageChangeStart()
        {
            if (onPageChangeStart != null)
            {
                onPageChangeStart();
            }
        }

        public void OnPageChangeEnd(int centerIndex)
        {
            // Styling and the onPageChanged report come first, and then the centred team is
            // reported through onPageChangeEnd. No end report is made if no item exists at that
            // index.
            OnPageChanged(centerIndex);

            if (onPageChangeEnd != null)
            {
                TeamSelectItemUI teamSelect = unitScollRect.FindItem<TeamSelectItemUI>(centerIndex);
                if (teamSelect != null)
                {
                    onPageChangeEnd(teamSelect.teamData);
                }
            }
        }

        // 현재 페이지 인덱스로 리스트 상태 설정
        public void OnPageChanged(int currPage)
        {
            int count = unitScollRect.count;
            for (int i = 0; i < count; i++)
            {
                var page = unitScollRect.FindItem<TeamSelectItemUI>(i);
                if (page == null)
                {
                    continue;
                }
                // The centred item gets full scale and state 3. Each other item gets 0.8 scale and
                // its distance from the centre. For example, with page 4 centred, item 6 gets
                // distance 2.
                if (page.index == currPage)
                {
                    page.Set(0, 3);                                                 // 3 : Center
                    page.rectTransform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
                    if (scrollSnap.CurrentPage != currPage)
                    {
                        scrollSnap.GoToScreen(currPage);
                    }
                }
                else
                {
                    int dist = Mathf.Abs((page.index >= currPage) ? currPage - page.index : page.index - currPage);
                    page.rectTransform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
                    page.Set(dist, 2);
                }
            }

            // 화살표 표시
            UIUtil.SetActive(goLeftArrow, (3 > currPage ? 0 : 1) != 0);
            // The left arrow above is shown only from page 3 up, and this right arrow only up to
            // page 6. On page 2 only the right arrow shows, and on page 7 only the left arrow
            // shows.
            UIUtil.SetActive(goRightArrow, (currPage > 6 ? 0 : 1) != 0);


            // 데이터 설정
            if (onPageChanged != null)
            {
                TeamSelectItemUI teamSelect = unitScollRect.FindItem<TeamSelectItemUI>(currPage);
                if (teamSelect != null)
                {
                    onPageChanged(teamSelect.teamData);
                }
            }
        }
    }

    #region variables
    /// <summary>
    /// Created on the first Init and reset on each Init and Clear. Apply does nothing until Init
    /// has created it.
    /// </summary>
    public TeamSelect.SetInfo setInfo { get; private set; }

    #endregion

    #region callbacks
    public Action onClose;
    public Action<TeamSelect.TeamBase> onSelectTeam;
    public Action<TeamSelect.TeamBase> onChangeTeam;

    #endregion

    #region properties
    public int selectTeamTID
    {
        // These read the selected team, not the start team, so they change as the carousel
        // settles.
        get { return setInfo.selectedTeam.teamTID; }
    }

    public int selectGroupTID
    {
        get { return setInfo.selectedTeam.teamGroupTID; }
    }

    #endregion
    #region life cycle
    public override void Init()
    {
        base.Init();

        if (uiList != null)
        {
            // The callbacks are wired before uiList.Init, so any page event during setup already
            // reaches the outer handlers.
            uiList.onPageChanged = OnDragChange;
            uiList.onPageChangeEnd = OnDragEnd;

            uiList.Init();
        }

        // 로컬 리스트 생성
        if (setInfo == null)
        {
            setInfo = new TeamSelect.SetInfo();
        }
        // setInfo is reset before the usable table rows are appended, and unused rows are skipped.
        setInfo.Reset();

        List<QuickMatchTeamData> lstData = QuickMatchTeamTBL.GetDataList();
        foreach (var data in lstData)
        {
            if (!data.isUse)
                continue;

            TeamSelect.TeamBase teamBase = new TeamSelect.TeamBase();
            teamBase.teamTID = data.teamTID;
            teamBase.teamGroupTID = data.teamGroupTID;

            setInfo.lstTeams.Add(teamBase);
        }
    }

    public override void Clear()
    {
        // Clear expects Init to have run, because it calls setInfo.Reset directly.
        setInfo.Reset();

        if (uiList != null)
        {
            uiList.Clear();
        }

        base.Clear();
    }
    #endregion

    public void Apply(int selTeamTID, bool changed = false)
    {
        if (setInfo == null)
        {
            return;
        }
        SetStartTeam(selTeamTID);
        SetList(setInfo, selTeamTID, changed);
    }

    void SetStartTeam(int selTeamTID)
    {
        // A team id below 1 keeps the previous start team. A valid id also sets the team group
        // derived from it.
        if (selTeamTID < 1)
        {
            return;
        }
        setInfo.startTeam.teamTID = selTeamTID;
        setInfo.startTeam.teamGroupTID = Manage.Utility.GetTeamGroupTIDFromTeamTID(selTeamTID);
    }

    void SetList(TeamSelect.SetInfo setInfo, int selTeamTID, bool changed)
    {
        uiList.Apply(setInfo, selTeamTID, changed);
    }

    // 이벤트 콜백
    void OnDragChange(TeamSelect.TeamBase teamBase)
    {
        if (onChangeTeam != null)
        {
            onChangeTeam(teamBase);
        }
    }

    void OnDragEnd(TeamSelect.TeamBase teamBase)
    {
        if (onSelectTeam != null)
        {
            onSelectTeam(teamBase);
        }
    }

    public void OnClickClose()
    {
        // The panel hides itself before onClose runs.
        SetActive(false);
        if (onClose != null)
        {
            onClose();
        }
    }

    public void OnCancelSound()
    {
        AppSound.PlayUISound(UIEffectSound.Cancel, true);
    }
}
