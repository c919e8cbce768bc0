/*
 * Builds a championship bracket that shows up to four earlier rounds plus a final, and scrolls it
 * to the user's side. Init prepares strings and every slot once. Apply reads totalRoundNo as the
 * final round, shows or hides the round columns by bracket depth, then fills each column from the
 * schedule by counting back from the final, and rebuilds the layout. SetStartPosition should run
 * after Apply has laid out the content, because its offsets read the current widths of the content
 * and viewport rects.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using Lorrotix.UI;
using Unit;

/// <summary>
/// 대진표
/// </summary>
public class ChampionshipCustomScheduleUI : UIBase
{
    #region [Inspector]
    [SerializeField]
    private UnitStringUI                        unit_Strings                = null;    // < 문구 >

    /// <summary>
    /// Viewport rect; its width is subtracted from the content width to get horizontal scroll
    /// offsets.
    /// </summary>
    [SerializeField]
    private RectTransform                       rt_ScrollRect    = null;
    /// <summary>
    /// Scrolled content; only anchoredPosition.x is changed, and Apply forces its layout rebuild so
    /// the widths read later are current.
    /// </summary>
    [SerializeField]
    private RectTransform                       rt_Contents     = null;

    /// <summary>
    /// Outermost column, filled with round totalRoundNo - 3 and shown only when the bracket has at
    /// least four rounds.
    /// </summary>
    [SerializeField]
    private ChampionshipCustomScheduleRoundUI[]     ui_Round_01                 = null;
    [SerializeField]
    private ChampionshipCustomScheduleRoundUI[]     ui_Round_02                 = null;
    [SerializeField]
    private ChampionshipCustomScheduleRoundUI[]     ui_Round_03                 = null;
    [SerializeField]
    private ChampionshipCustomScheduleRoundUI[]     ui_Round_04                 = null;
    /// <summary>
    /// Optional final slot; each use is null-checked.
    /// </summary>
    [SerializeField]
    private ChampionshipCustomScheduleFinalUI       ui_Round_Final              = null;
    #endregion


    #region Variable - Game Data
    /// <summary>
    /// Each read fetches the singleton, so the calls below always see the manager's current
    /// schedule and room data.
    /// </summary>
    private ChampionshipManager champMgr            { get { return Singleton<ChampionshipManager>.Inst; } }
    #endregion


    #region Unity - Event
    //----------------------------------------------------------------------------
    public override void Init()
    {
        base.Init();

        //- 문구 설정
        InitString();

        //- 초기화
        InitItem(ref ui_Round_01);
        InitItem(ref ui_Round_02);
        InitItem(ref ui_Round_03);
        InitItem(ref ui_Round_04);

        if (null != ui_Round_Final)
            ui_Round_Final.Init();
    }
    #endregion


    #region Logic
    //----------------------------------------------------------------------------
    public void Apply()
    {
        // totalRoundNo is the last round, so the final shows Find(roundNo) and earlier columns
        // subtract from it.
        int roundNo = champMgr.roomInfo.totalRoundNo;

        //- [FINAL]
        if (null != ui_Round_Final)
            ui_Round_Final.Apply(champMgr.schedule.Find(roundNo));

        //- [RoomStatus 상태에 따라 over 되는 라운드는 비활성화]
        SetActiveItem((4 <= roundNo), ref ui_Round_01);   // roundNo = 4
        // With totalRoundNo 2, only ui_Round_03 and ui_Round_04 stay visible. ApplyItems below
        // reactivates a column whenever Find returns a round, so this hiding lasts only for
        // columns whose round has no data.
        SetActiveItem((3 <= roundNo), ref ui_Round_02);   // roundNo = 3
        SetActiveItem((2 <= roundNo), ref ui_Round_03);   // roundNo = 2
        SetActiveItem((1 <= roundNo), ref ui_Round_04);   // roundNo = 1

        //- (예외 처리) {매칭 최종 라운드 2회}
        ApplyItemsEx(champMgr.schedule.Find(roundNo));    // roundNo = 1

        // With totalRoundNo 4, ui_Round_03 shows round 3, ui_Round_02 round 2 and ui_Round_01
        // round 1.
        ApplyItems(champMgr.schedule.Find(roundNo - 1), ref ui_Round_03); // roundNo = 2
        ApplyItems(champMgr.schedule.Find(roundNo - 2), ref ui_Round_02); // roundNo = 3
        ApplyItems(champMgr.schedule.Find(roundNo - 3), ref ui_Round_01); // roundNo = 4

        //- Rebuild UI Layout
        LayoutRebuilder.ForceRebuildLayoutImmediate(rt_Contents);
    }
    #endregion

    #region UI - Event
    //----------------------------------------------------------------------------
    /// <summary>
    /// [문구 설정]
    /// </summary>
    private void InitString()
    {
        // Both string slots receive the same id.
        UnitStringUI.Set(unit_Strings, 0, 950077);
        UnitStringUI.Set(unit_Strings, 1, 950077);
    }

    //----------------------------------------------------------------------------
    /// <summary>
    /// [UI Refresh] (일반 라운드)
    /// </summary>
    private void ApplyItems(Championship.Round round, ref ChampionshipCustomScheduleRoundUI[] items)
    {
        // A missing round still blanks every slot, so the column keeps its slot count in the
        // layout.
        if (null == round)
        {
            for (int i = 0; i < items.Length; ++i)
                items[i].ApplyEmpty();   // sorting 관계로 공란 만들기

            return;
        }

        //- 오름차순 정렬
        round.SortByMatchNo();

        // ex) [InRound 1] = 16 / 4 = 4
        int roundPart = Mathf.CeilToInt(round.Count / items.Length);
        // round.Count / items.Length is integer division, so CeilToInt gets an already truncated
        // value: 16 matches over 4 slots gives 4, and 10 over 4 gives 2.
        for (int i = 0; i < items.Length; ++i)
        {
            int startIndex = i * roundPart;
            UIUtil.SetActive(items[i], true);
            // Slot i receives the block starting at i * roundPart, for example slot 2 with
            // roundPart 4 starts at match 8.
            items[i].Apply(round, startIndex, roundPart);
        }
    }

    //----------------------------------------------------------------------------
    /// <summary>
    /// [UI Refresh] (최종 라운드 (2회) 예외 처리)
    /// </summary>
    private void ApplyItemsEx(Championship.Round round)
    {
        // Same blanking as ApplyItems, but always aimed at ui_Round_04, which holds the final
        // round's data.
        if (null == round)
        {
            for (int i = 0; i < ui_Round_04.Length; ++i)
                ui_Round_04[i].ApplyEmpty();   // sorting 관계로 공란 만들기

            return;
        }

        //- 오름차순 정렬
        round.SortByMatchNo();

        for (int i = 0; i < ui_Round_04.Length; ++i)
        {
            UIUtil.SetActive(ui_Round_04[i], true);
            // Every slot receives start 0 and count 1, so all ui_Round_04 slots are given the
            // first match of the sorted final round.
            ui_Round_04[i].Apply(round, 0, 1);  // ex) items.Length(2) * 1 = 2
        }
    }

    //----------------------------------------------------------------------------
    /// <summary>
    /// [UI Refresh] (초기화)
    /// </summary>
    private void InitItem(ref ChampionshipCustomScheduleRoundUI[] items)
    {
        foreach(ChampionshipCustomScheduleRoundUI item in items)
            item.Init();
    }

    //----------------------------------------------------------------------------
    /// <summary>
    /// [UI Refresh] (라운드 비활성화)
    /// </summary>
    private void SetActiveItem(bool bActive, ref ChampionshipCustomScheduleRoundUI[] items)
    {
        foreach(ChampionshipCustomScheduleRoundUI item in items)
            UIUtil.SetActive(item, bActive);
    }

    //----------------------------------------------------------------------------
    /// <summary>
    /// [UI Position] (시작 위치)
    /// </summary>
    public void SetStartPosition()
    {
        // Resetting first means every early return below leaves the bracket at its left edge.
        ResetPosition();

        //- 시작 위치 설정
        Championship.RoundMatch match = champMgr.schedule.FindUserMatch(champMgr.userInfo.seedNo, 1);
        // Looks up the user's round-1 match by seed; without one there is no side to scroll to.
        if (null == match)
            return;

        //- 1라운드 매칭 리스트 취득
        Championship.Round round_01 = champMgr.schedule.Find(1);
        if (null == round_01)
            return;

        //- (데이터 체크) : 끝 위치 설정
        int curRound = champMgr.roomInfo.roundNo;
        int totalRound = champMgr.roomInfo.totalRoundNo;
        // When the current round is the last one, the view is centred on the final instead of on a
        // half.
        if (curRound == totalRound)
        {
            //- 결승 진출
            CenterPosition();
        }
        else
        {
            //- 1라운드 매칭 위치 취득 (center 위치)
            float centerPos = 0.0f;
            int centerSize = round_01.Count / 2;                       // ex) 32 / 2 = 16
            // Matches numbered up to half the round-1 count are on the left: with 32 matches,
            // matchNo 16 stays left and 17 goes right.
            bool bMatchHalf = (match.matchNo > centerSize) ? false : true;

            // The right half shifts until the content's right edge meets the viewport's.
            centerPos = (bMatchHalf) ? 0 : rt_Contents.rect.width - rt_ScrollRect.rect.width;    // {센터 위치}
            // Left half uses offset 0; right half, with content 2000 wide and viewport 800, moves
            // to x = -1200 so the right edges align.
            rt_Contents.anchoredPosition = new Vector2(-centerPos, 0.0f);
        }
    }

    //----------------------------------------------------------------------------
    /// <summary>
    /// [UI Position] (초기 위치)
    /// </summary>
    public void ResetPosition()
    {
        rt_Contents.anchoredPosition = Vector2.zero;
    }

    //----------------------------------------------------------------------------
    /// <summary>
    /// [UI Position] (가운데 위치)
    /// </summary>
    public void CenterPosition()
    {
        // Centres the content: with content 2000 and viewport 800, the offset is 1000 - 400 = 600,
        // giving x = -600.
        ResetPosition();

        float centerPos;
        Rect ContentsSize = rt_Contents.rect;
        centerPos = ContentsSize.width * 0.5f;
        centerPos -= rt_ScrollRect.rect.width * 0.5f;
        rt_Contents.anchoredPosition = new Vector2(-centerPos, 0.0f);
    }
    #endregion


    #region [Data Setting] - 데이터 체크
    //----------------------------------------------------------------------------
    private bool IsVaildItem(ref ChampionshipCustomScheduleRoundUI[] item, int index)
    {
        //- 해당 배열의 인덱스에 아이템이 없을 시
        return (null == item || index >= item.Length) ? false : true;
    }
    #endregion
}
