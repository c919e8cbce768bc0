/*
 * Draws one day cell of the weekly pick lobby. Apply stores the day's ChoiceData, creates the
 * small player card on first use, and writes the weekday and day number. It then classifies the
 * day by the server date and the live match status and passes the result to SetState. SetState
 * first hides every optional element through SetDefaultState, then shows and tints only what that
 * state needs. Today's states read the shared todayChoice from the today manager instead of the
 * stored day data, so they follow the current pick. The select button and the card's long press
 * call out through onOpenSelectUI and OnOpenDetail.
 */
using Lorrotix.UI;
using System;
using Today;
using UnityEngine;
using UnityEngine.UI;

public class Today1PickLobbySceneItemUI : UIBase
{
    [Header("[Common]")]
    [SerializeField] Button button_Select = null;

    /// <summary>
    /// The three backgrounds and the two date labels are recoloured in every state branch: Normal
    /// for ordinary days, Custom0 or Custom1 for highlighted ones.
    /// </summary>
    [SerializeField] Lorrotix.UI.UISprite img_BG1 = null;
    [SerializeField] Lorrotix.UI.UISprite img_BG2 = null;
    [SerializeField] Lorrotix.UI.UISprite img_dateBG = null;
    [SerializeField] UILabel txt_date = null;
    [SerializeField] UILabel txt_day = null;

    [Header("[Active]")]
    [SerializeField] UILabel txt_point = null;
    [SerializeField] UILabel txt_state = null;

    [SerializeField] GameObject go_Rest = null;
    [SerializeField] GameObject go_Last = null;
    [SerializeField] GameObject go_Today = null;
    [SerializeField] GameObject go_TodayNoneSelect = null;
    [SerializeField] GameObject go_TodaySelectWait = null;
    [SerializeField] GameObject go_TodayEnableSelect = null;
    [SerializeField] GameObject go_Active = null;

    [Header("[InActive]")]
    [SerializeField] GameObject go_InActive = null;

    [Header("[CardRoot]")]
    [SerializeField] GameObject cardRoot     = null;
    [SerializeField] PlayerCard_Normal uiCard = null;

    /// <summary>
    /// Holds the last state passed to SetState; OnOpenDetail reads it to choose which card id to
    /// open.
    /// </summary>
    public today1pickState state { get; private set; }

    /// <summary>
    /// Assigned by the lobby in Refresh and invoked by OnClickSelect when the select button is
    /// pressed.
    /// </summary>
    public Action onOpenSelectUI = null;

    /// <summary>
    /// Day data from the latest Apply; while it is null, SetState only hides elements.
    /// </summary>
    private ChoiceData currdata;

    /// <summary>
    /// The index argument is accepted but not read here.
    /// </summary>
    public void Apply(int index, ChoiceData data)
    {
        currdata = data;

        // Card 생성및 초기화 
        if (null == uiCard)
        {
            // The card is created only once per cell and then reused on later Apply calls. Its
            // long press opens the detail popup for the player the card shows, so it follows
            // whichever day was applied last.
            uiCard = GameObject.Instantiate(AppResc.playerCard_Small);
            uiCard.transform.SetParent(cardRoot.transform);
            uiCard.transform.localScale = Vector3.one;
            uiCard.transform.localPosition = Vector3.zero;
            uiCard.onLongPress.Set(this.OnOpenDetail);
        }

        // 날짜 세팅 
        UIUtil.SetText(txt_date, DataCenter.Inst.todayMgr.state.ConvertDayofWeek(data.dateTime.DayOfWeek).ToString());
        UIUtil.SetText(txt_day, data.dateTime.Day.ToString());


        // 해당 날짜가 Today인가? 
        bool isToday = DataCenter.Inst.todayMgr.state.IsToday(data.dateTime);

        // 현재 날짜에 대비해 어디인가?
        int relativeDay = 0;
        // A day that is not today is placed by whole calendar days against the server date. A cell
        // dated the 3rd with the server on the 5th gives -2, so relativeDay becomes -1 and the
        // cell takes a past state. A later date gives 1, and today stays 0.
        if (false == isToday)
        {
            // -1  : 이전날 

            if ((data.dateTime.Date - DataCenter.Inst.todayMgr.state.serverTime.Date).Days <= 0)
                relativeDay = -1;      // 이전 
            else
                relativeDay = 1;       // 이후 
        }

        // 휴식일/경기에 따른 자동 상태 변경
        if (data.isRestDay)
        {
            // 휴식일 
            SetState(today1pickState.rest, isToday);
        }
        else if (relativeDay < 0)
        {
            // 이전 
            SetState((data.player.cardTID != 0 ? today1pickState.last_select : today1pickState.last_none));
        }
        else if (relativeDay > 0)
        {
            // 이후
            SetState(today1pickState.next_none);
        }
        else
        {
            // Rest days are handled first regardless of date, then past and future days, so only a
            // non-rest day equal to today reaches this switch. A cardTID of 0 in todayChoice means
            // no player is chosen yet. Any status not listed here calls no SetState, so the cell
            // keeps whatever it showed before.
            switch (DataCenter.Inst.todayMgr.state.currState)
            {
                case LiveMatchStatus.MatchProgress:
                {
                    SetState(today1pickState.today_none_over);
                    break;
                }
                case LiveMatchStatus.Settlement:
                {
                    SetState(today1pickState.today_wait);
                    break;
                }
                case LiveMatchStatus.Predictable:
                {
                    if (DataCenter.Inst.todayMgr.common.todayChoice.cardTID == 0)
                        SetState(today1pickState.today_none);
                    else
                        SetState(today1pickState.today_select);

                    break;
                }
            }
        }
    }



    // 비활성화 처리와 같은 상태 초기화 
    void SetDefaultState()
    {
        // Hides every optional element and disables the select button, so each SetState branch
        // starts from a blank cell and only turns on what it needs. Without this, parts of a
        // previous state would stay visible when the cell is applied again.
        UIUtil.SetActive(go_Rest, false);
        UIUtil.SetActive(go_Last, false);

        UIUtil.SetActive(go_Today, false);
        UIUtil.SetActive(go_TodayNoneSelect, false);

        UIUtil.SetActive(go_InActive, false);
        UIUtil.SetActive(txt_point, false);
        UIUtil.SetActive(txt_state, false);
        UIUtil.SetActive(cardRoot, false);
        UIUtil.SetActive(go_Active, false);
        UIUtil.SetActive(go_InActive, false);
        UIUtil.SetActive(go_TodayEnableSelect, false);
        UIUtil.SetActive(go_TodaySelectWait, false);
        
        // Only today_none and today_select make the button interactable again, the two states
        // where a pick can still be made or changed.
        button_Select.interactable = false;
    }

    // 상태에 따른 UI 구성 
    public void SetState(today1pickState _state, bool isToday = false)
    {
        // 비활성화 처리와 같은 상태 초기화 
        SetDefaultState();

        // state is assigned only after this check, so with no day data the cell ends fully hidden
        // and state keeps its previous value.
        if (null == currdata)
            return;

        state = _state;
        switch (state)
        {
            // Only this branch uses isToday, which Apply passes just for rest days. Today's rest
            // cell shows go_Today and tints everything Custom1; other rest cells stay Normal.
            case today1pickState.rest:
                {
                    UIUtil.SetText(txt_state, 971013);  // "경기가 없습니다.";

                    UIUtil.SetActive(go_Rest, true);

                    UIUtil.SetActive(txt_state, true);

                    UIUtil.SetActive(go_Active, true);
                    UIUtil.SetActive(go_Today, isToday);

                    img_BG1.SetColorOption(false == isToday ? ColorUnit.State.Normal : ColorUnit.State.Custom1);
                    img_BG2.SetColorOption(false == isToday ? ColorUnit.State.Normal : ColorUnit.State.Custom1);
                    img_dateBG.SetColorOption(false == isToday ? ColorUnit.State.Normal : ColorUnit.State.Custom1);

                    txt_day.SetColorOption(false == isToday ? ColorUnit.State.Normal : ColorUnit.State.Custom1);
                    txt_date.SetColorOption(false == isToday ? ColorUnit.State.Normal : ColorUnit.State.Custom1);
                    txt_state.SetColorOption(false == isToday ? ColorUnit.State.Normal : ColorUnit.State.Custom1);
                    break;
                }
            // A past day without a pick is marked by go_Last, with no card shown.
            case today1pickState.last_none:
                {
                    // None 
                    UIUtil.SetText(txt_state, 971014);  // "참여하지 않음"

                    UIUtil.SetActive(go_Last, true);

                    UIUtil.SetActive(txt_state, true);

                    UIUtil.SetActive(go_Active, true);

                    img_BG1.SetColorOption(ColorUnit.State.Normal);
                    img_BG2.SetColorOption(ColorUnit.State.Normal);
                    img_dateBG.SetColorOption(ColorUnit.State.Normal);

                    txt_day.SetColorOption(ColorUnit.State.Normal);
                    txt_date.SetColorOption(ColorUnit.State.Normal);
                    txt_state.SetColorOption(ColorUnit.State.Normal);
                    break;
                }

            // A past day with a pick shows the card for the player stored in currdata and the
            // points earned. A positive score uses format 971015, so 30 points passes the number
            // string of 30. Zero or any lower value uses 971005.
            case today1pickState.last_select:
                {
                    // Select    
                    if (currdata.player.point > 0)
                        UIUtil.SetText(txt_point, Manage.Utility.GetStringFormat(971015, Manage.Utility.GetNumberString(currdata.player.point)));   // +{0}점 
                    // 승점이 0점일 경우 
                    else
                        UIUtil.SetText(txt_point, Manage.Utility.GetStringFormat(971005, Manage.Utility.GetNumberString(currdata.player.point)));   // {0}점

                    // Apply creates uiCard before it calls SetState, so on that path the card
                    // exists here.
                    uiCard.SetPlayer(currdata.player.cardTID);

                    UIUtil.SetActive(txt_point, true);
                    UIUtil.SetActive(cardRoot, true);

                    UIUtil.SetActive(go_Active, true);

                    img_BG1.SetColorOption(ColorUnit.State.Normal);
                    img_BG2.SetColorOption(ColorUnit.State.Normal);
                    img_dateBG.SetColorOption(ColorUnit.State.Normal);

                    txt_day.SetColorOption(ColorUnit.State.Normal);
                    txt_date.SetColorOption(ColorUnit.State.Normal);
                    txt_state.SetColorOption(ColorUnit.State.Normal);
                    break;
                }

            // Settlement shows no card and leaves the button disabled; only the waiting text
            // appears, together with go_TodayNoneSelect and go_TodaySelectWait.
            case today1pickState.today_wait:
                {
                    // 오늘 경기가 존재하지만
                    //  결과 대기 중 (settlement)
                    UIUtil.SetText(txt_state, 971016);  // 결정 대기중 

                    UIUtil.SetActive(txt_state, true);

                    UIUtil.SetActive(go_TodayNoneSelect, true);
                    UIUtil.SetActive(go_TodaySelectWait, true);

                    UIUtil.SetActive(go_Today, true);
                    UIUtil.SetActive(go_Active, true);

                    img_BG1.SetColorOption(ColorUnit.State.Custom0);
                    img_BG2.SetColorOption(ColorUnit.State.Custom0);
                    img_dateBG.SetColorOption(ColorUnit.State.Custom0);

                    txt_day.SetColorOption(ColorUnit.State.Custom0);
                    txt_date.SetColorOption(ColorUnit.State.Custom0);
                    txt_state.SetColorOption(ColorUnit.State.Normal);
                    break;
                }

            // Picks are open and nothing is chosen yet, so the button becomes interactable and
            // go_TodayEnableSelect is shown.
            case today1pickState.today_none:
                {
                    // 오늘의 경기가 존재, 아직 할당하지 않음
                    //  결정되지 않은 예측 (예를들어 ready, inning 같은 상태) 
                    UIUtil.SetText(txt_state, 971017);  // 선수를 선택해주세요 

                    UIUtil.SetActive(txt_state, true);

                    UIUtil.SetActive(go_Today, true);
                    UIUtil.SetActive(go_TodayNoneSelect, true);
                    UIUtil.SetActive(go_TodayEnableSelect, true);
                    UIUtil.SetActive(go_Active, true);

                    button_Select.interactable = true;

                    img_BG1.SetColorOption(ColorUnit.State.Custom0);
                    img_BG2.SetColorOption(ColorUnit.State.Custom0);
                    img_dateBG.SetColorOption(ColorUnit.State.Custom0);

                    txt_day.SetColorOption(ColorUnit.State.Custom0);
                    txt_date.SetColorOption(ColorUnit.State.Custom0);
                    txt_state.SetColorOption(ColorUnit.State.Custom0);
                    break;
                }

            // Picks are open and a player is chosen. The card shows todayChoice rather than
            // currdata, and the button stays interactable so the pick can be changed.
            case today1pickState.today_select:
                {
                    // 오늘의 경기가 존재, 선수를 이미 선택함
                    //  결정되지 않은 예측 (예를들어 ready, inning 같은 상태) 
                    UIUtil.SetText(txt_state, 971018);

                    uiCard.SetPlayer(DataCenter.Inst.todayMgr.common.todayChoice.cardTID);

                    UIUtil.SetActive(txt_state, true);

                    UIUtil.SetActive(cardRoot, true);
                    UIUtil.SetActive(go_Active, true);
                    UIUtil.SetActive(go_Today, true);
                    button_Select.interactable = true;

                    img_BG1.SetColorOption(ColorUnit.State.Custom0);
                    img_BG2.SetColorOption(ColorUnit.State.Custom0);
                    img_dateBG.SetColorOption(ColorUnit.State.Custom0);

                    txt_day.SetColorOption(ColorUnit.State.Custom0);
                    txt_date.SetColorOption(ColorUnit.State.Custom0);
                    txt_state.SetColorOption(ColorUnit.State.Normal);
                    break;
                }

            // While the match is in progress the button stays disabled. A cardTID above 0 shows
            // the chosen player's card; otherwise go_Last appears with the no-participation text.
            // The two SetActive calls below use the same test, so exactly one of cardRoot and
            // go_Last is visible.
            case today1pickState.today_none_over:
                {
                    // 오늘의 경기가 존재
                    //  경기 진행중 상태이다.
                    //  고르지 못한경우 None 선수를 고른 경우 Select 

                    if (DataCenter.Inst.todayMgr.common.todayChoice.cardTID > 0)
                    {
                        // 경기 진행 상태에서 선택한 선수가 있다. 
                        UIUtil.SetText(txt_state, 971018);
                        uiCard.SetPlayer(DataCenter.Inst.todayMgr.common.todayChoice.cardTID);
                    }
                    else
                    {
                        // 경기 진행 상태에서 선택한 선수는 없다.
                        UIUtil.SetText(txt_state, 971019);  // "참여하지 않음" 
                    }

                    UIUtil.SetActive(cardRoot, DataCenter.Inst.todayMgr.common.todayChoice.cardTID > 0);
                    UIUtil.SetActive(go_Last, !(DataCenter.Inst.todayMgr.common.todayChoice.cardTID > 0));
                    UIUtil.SetActive(txt_state, true);

                    UIUtil.SetActive(go_Active, true);
                    UIUtil.SetActive(go_Today, true);

                    img_BG1.SetColorOption(ColorUnit.State.Custom0);
                    img_BG2.SetColorOption(ColorUnit.State.Custom0);
                    img_dateBG.SetColorOption(ColorUnit.State.Custom0);

                    txt_day.SetColorOption(ColorUnit.State.Custom0);
                    txt_date.SetColorOption(ColorUnit.State.Custom0);
                    txt_state.SetColorOption(ColorUnit.State.Normal);

                    break;
                }


            // Future days show only go_InActive, with no text, card or button, and the two
            // backgrounds tinted Custom1.
            case today1pickState.next_none:
                {
                    // 아직 오늘 이후의 선택 
                    UIUtil.SetActive(go_InActive, true);

                    img_BG1.SetColorOption(ColorUnit.State.Custom1);
                    img_BG2.SetColorOption(ColorUnit.State.Custom1);
                    img_dateBG.SetColorOption(ColorUnit.State.Normal);

                    txt_day.SetColorOption(ColorUnit.State.Normal);
                    txt_date.SetColorOption(ColorUnit.State.Normal);
                    txt_state.SetColorOption(ColorUnit.State.Normal);

                    break;
                }
        }
    }

    /// <summary>
    /// 클릭 이벤트 - 선수 선택 창으로 이동 
    /// </summary>
    public void OnClickSelect()
    {
        // Does nothing when the lobby has not assigned a handler.
        if (null != onOpenSelectUI)
        {
            onOpenSelectUI();
        }
    }

    /// <summary>
    /// 롱클릭 이벤트 - 선수 정보창으로 이동 
    /// </summary>
    public void OnOpenDetail(PlayerBase pBase)
    {
        // Shows the player on the card: today's todayChoice when the cell displays it, otherwise
        // currdata's stored player.
        var cardTID = (state == today1pickState.today_select || state == today1pickState.today_none_over)
            ? DataCenter.Inst.todayMgr.common.todayChoice.cardTID
            : currdata.player.cardTID;
        // The PlayerBase passed by the long press is not read. The id-only Open looks up points
        // and pick rate from the id itself.
        Today1PickPlayerDetailUI.Open(cardTID);
    }

}
