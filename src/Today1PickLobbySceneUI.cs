/*
 * Drives the weekly pick lobby screen. Apply writes the header strings, the user's rank and
 * accumulated points, and prepares the loop scroll. Refresh then gives each day cell its entry
 * from the manager's choice list and wires its select callback. Update calls RefreshState every
 * frame, so the status line and deadline timer follow the live match status. Player picks and rank
 * or reward requests leave the screen through the onChoicePlayer and onViewRankUI actions.
 */
using System;
using System.Linq;
using Today;
using Unit;
using UnityEngine;
using UnityEngine.UI;

public class Today1PickLobbySceneUI : UIManager
{
    [SerializeField] Today1PickLobbySceneItemUI[] items         = null;

    [SerializeField] GameObject goWait = null;
    [SerializeField] GameObject goInfo = null;
    [SerializeField] Text txt_point             = null;
    [SerializeField] Text txt_rank              = null;

    [SerializeField] Text txt_status            = null;
    [SerializeField] Text txt_time              = null;

    [SerializeField] UnitStringUI stringUI      = null;
    [SerializeField] UnitLoopScrollUI loopScroll= null;

    public Action<int> onChoicePlayer = null;
    public Action<int> onViewRankUI   = null;

    public override void Init() {}

    public void Apply()
    {
        SetString();

        var rankData = DataCenter.Inst.todayMgr.pickRank.myRank;
        // A userRank of 0 is shown as "-"; any other rank goes through the number formatter.
        string rankStr = rankData.userRank != 0 ? Manage.Utility.GetNumberString(DataCenter.Inst.todayMgr.pickRank.myRank.userRank) : "-";
        UIUtil.SetText(txt_rank, Manage.Utility.GetStringFormat(920075, rankStr ));
        UIUtil.SetText(txt_point, Manage.Utility.GetStringFormat(971005, Manage.Utility.GetNumberString(DataCenter.Inst.todayMgr.pickData.currPoint))); 

        if (null != loopScroll)
        {
            // The scroll is initialised, applied with 2 and moved with ChangePage(1) before the
            // cells are filled; ResetPage runs after Refresh.
            loopScroll.Init();
            loopScroll.Apply(2, true);
            loopScroll.ChangePage(1);
        }
            

        Refresh();
        loopScroll.ResetPage();

    }


    public void Update()
    {
        RefreshState();
    }

    /// <summary>
    /// 문자열 세팅 
    /// </summary>
    public void SetString()
    {
        // Slot 0 combines the server month and the current week number, and it is rewritten only
        // when Apply runs again.
        UnitStringUI.Set(stringUI, 0, Manage.Utility.GetStringFormat(930921/*{0}월 {1}주차 이벤트*/, DataCenter.Inst.todayMgr.state.serverTime.Month, DataCenter.Inst.todayMgr.state.currentWeekNo));
        UnitStringUI.Set(stringUI, 1, 971027    /*이벤트 규칙*/);
        UnitStringUI.Set(stringUI, 2, 930288    /* 자세히 보기*/);
        UnitStringUI.Set(stringUI, 3, 971028    /*현재순위*/);

        UnitStringUI.Set(stringUI, 4, 971029    /*승점상점*/);
        UnitStringUI.Set(stringUI, 5, 971030    /*누적승점*/);
        UnitStringUI.Set(stringUI, 6, 971031    /*획득보상*/);
    }

    public void SetComplete(bool isComplete)
    {
        // goWait and goInfo are always set opposite: one is shown while the other is hidden.
        goWait.SetActive(!isComplete);
        goInfo.SetActive(isComplete);
    }

    public void Refresh()
    {
        // 이번 주에 대한 item 리스트 리프레시 
        var list = DataCenter.Inst.todayMgr.common.choiceList;

        // With a null or empty list the cells are left untouched, though RefreshState still runs.
        // Each non-null cell i takes list[i], so the list is expected to hold an entry for every
        // slot in items.
        if (null != list && 0 < list.Count)
        {
            for (int i = 0; i < items.Length; i++)
            {
                if (null != items[i])
                {
                    UIUtil.SetActive(items[i], true);
                    items[i].Apply(i, list[i]);
                    // The callback is reassigned on every Refresh, and all cells share
                    // OnOpenSelectUI.
                    items[i].onOpenSelectUI = OnOpenSelectUI;
                }
            }
        }

        RefreshState();
    }

    public void OnClickRule()
    {
        Today1PickRuleUI.Open();
    }

    public void OnClickRank()
    {
        // Rank and reward share one action and are told apart by the argument: 0 for rank, 1 for
        // reward.
        if (null != onViewRankUI)
            onViewRankUI(0);
    }

    public void OnClickReward()
    {
        if (null != onViewRankUI)
            onViewRankUI(1);
    }

    public void OnOpenRankUI()
    {

    }

    public void OnOpenSelectUI()
    {
        // The selection popup reports the chosen id back through OnChoicePlayer, which passes it
        // on to onChoicePlayer.
        Today1PickPlayerSelectUI.Open(this.OnChoicePlayer);
    }

    public void OnChoicePlayer(int playerTID)
    {
        if (null != onChoicePlayer)
            onChoicePlayer(playerTID);
    }




    /// <summary>
    /// 매 Update 프레임마다 표시되는 텍스트 갱신
    /// </summary>
    public void RefreshState()
    {
        // Runs every frame from Update. Predictable and Settlement keep the timer visible, while
        // MatchProgress and RestDay hide it. Any other status keeps the previous status text and
        // shows the timer.
        var live = DataCenter.Inst.todayMgr.state.currState;
        bool bActiveTime = true;
        switch(live)
        {
            // Predictable 예측가능 상태 
            case LiveMatchStatus.Predictable:
            UIUtil.SetText(txt_status, 971023);     /// 오늘의 경기입니다
            break;
            // Settlement 결산상태 
            case LiveMatchStatus.Settlement:
            UIUtil.SetText(txt_status, 971025);     /// 오늘의 경기 결산중
            break;
            // 경기 진행중 
            case LiveMatchStatus.MatchProgress:
            bActiveTime = false;
            UIUtil.SetText(txt_status, 971024);     /// 오늘의 경기 진행중
            break;
            // 휴식일 
            case LiveMatchStatus.RestDay:
            bActiveTime = false;
            UIUtil.SetText(txt_status, 971013);     /// 경기가 없습니다.
            break;
        }

        UIUtil.SetActive(txt_time, bActiveTime);
        // 타이머 세팅 
        UIUtil.SetText(txt_time, 950130/*{0}후 마감 예정*/, Manage.Utility.ToExpireTimerString(DataCenter.Inst.todayMgr.state.remainTimer));
    }

}
