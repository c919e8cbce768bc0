/*
 * Fills a championship room detail panel from the room, the user and the user's current match.
 * Apply stores the three inputs and stops early if the room or user is null. Otherwise it fills
 * the shared room info, then either the tryout or the tournament section according to the
 * championship state, then the winner reward. It then sets a flag so that LateUpdate forces one
 * layout rebuild. The match-start and room-exit buttons only forward to callbacks that the owner
 * assigns.
 */
using Championship;
using Lorrotix.UI;
using System;
using UnityEngine;
using UnityEngine.UI;

public class ChampionshipOfficialRoomDetailUI : UIBase
{
    /// <summary>
    /// Filled by index 0 to 13 in InitString, so the slot order in the inspector must match those
    /// indices.
    /// </summary>
    [SerializeField] private Unit.UnitStringUI              unit_Strings;
    [SerializeField] private ToolTipUI                      ui_ToolTip;

    [SerializeField] private UnityEngine.UI.Extensions.HorizontalScrollSnap ui_ScrollSnap;

    // 강제 재계산 => LayoutGroup 하위에 있는 RectTarnsform만 지정해도 됨.
    [SerializeField] private RectTransform[]                rt_Rebuilds;

    [Header("ROOM INFO")]
    [SerializeField] private ChampionshipCustomRoomInfoUI   ui_RoomInfo;
    [SerializeField] private UILabel                        label_UseRoster;
    [SerializeField] private UILabel                        label_InningName;
    [SerializeField] private UILabel                        label_MemberCount;

    [Header("TRYOUT INFO")]
    [SerializeField] private RectTransform                  rt_Tryout;
    [SerializeField] private UILabel                        label_TotalRoundOf;
    [SerializeField] private UILabel                        label_UserRank;
    [SerializeField] private UILabel                        label_BaseRank;
    [SerializeField] private UILabel                        label_UserPoint;

    [Header("TOURNAMENT INFO")]
    [SerializeField] private RectTransform                  rt_Tournament;
    [SerializeField] private UILabel                        label_CurrRoundOf;
    [SerializeField] private UILabel                        label_MatchResult;
    [SerializeField] private UILabel                        label_PlayTime;


    [Header("REWARD GROUP")]
    [SerializeField] private GameObject                     go_EmptyReward;
    [SerializeField] private GameObject                     go_WinnerReward;
    [SerializeField] private Unit.UnitItemUI                unit_RewardItem;
    [SerializeField] private UILabel                        label_RewardName;

    /// <summary>
    /// Apply stores these three even when they are null, while the Apply* helpers read them without
    /// checks and rely on Apply's early return.
    /// </summary>
    private RoomInfo                                        roomInfo        { get; set; }
    private Championship.User                               userInfo        { get; set; }
    private RoundMatch                                      userMatch       { get; set; }

    /// <summary>
    /// Set at the end of each successful Apply and cleared by Rebuild, so layout is rebuilt once
    /// per Apply rather than every frame.
    /// </summary>
    private bool                                            isRebuild       { get; set; }

    /// <summary>
    /// Assigned by the owner of the panel; the click handlers below do nothing while these are
    /// unset.
    /// </summary>
    public Action onMatchStart { get; set; }
    public Action onRoomExit   { get; set; }

    /// <summary>
    /// The rebuild runs here, after the frame's Update calls, instead of inside Apply, because the
    /// layout group sizes are not settled at initialization time.
    /// </summary>
    public void LateUpdate()
    {
        // => 레이아웃 그룹 rect들은 초기화 타이밍에 사이즈가 제대로 초기화 되지 않음.
        if (false == isRebuild)
            return;

        Rebuild();
    }

    /// <summary>
    /// base.Init runs before the labels are filled.
    /// </summary>
    public override void Init()
    {
        base.Init();
        InitString();
    }

    /// <summary> 챔피언십 진행 전 상태에서 노출되는 디테일 화면 </summary>
    /// <param name="roomInfo"></param>
    /// <param name="userInfo"></param>
    /// <param name="userMatch">유저 대진 정보</param>
    public void Apply(RoomInfo roomInfo, Championship.User userInfo, RoundMatch userMatch)
    {
        // The fields are assigned before the null check, so a call with null data replaces the
        // stored data but leaves the labels showing the previous room and schedules no rebuild.
        this.roomInfo = roomInfo;
        this.userInfo = userInfo;
        this.userMatch = userMatch;

        if (null == roomInfo || null == userInfo)
            return;

        // The tryout and tournament state checks do not overlap, so at most one of the two
        // sections is switched on. A state outside both sets leaves both sections as they were.
        ApplyRoomInfo();    // 모든 챔피언십 화면에서 공용으로 쓰는 방 정보
        ApplyTryout();      // 예선전 정보
        ApplyTournament();  // 본선전 정보
        ApplyReward();      // 보상 정보

        isRebuild = true;
    }

    private void InitString()
    {
        Unit.UnitStringUI.Set(unit_Strings, 0, 950505);     // 챔피언십 정보
        Unit.UnitStringUI.Set(unit_Strings, 1, 950506);     // 챔피언십 상세

        Unit.UnitStringUI.Set(unit_Strings, 2, 951129);     // 선수단
        Unit.UnitStringUI.Set(unit_Strings, 3, 951130);     // 도전횟수
        Unit.UnitStringUI.Set(unit_Strings, 4, 951131);     // 인원
        Unit.UnitStringUI.Set(unit_Strings, 5, 951132);     // 예선전 진출인원

        Unit.UnitStringUI.Set(unit_Strings, 6, 951133);     // 현재 순위
        Unit.UnitStringUI.Set(unit_Strings, 7, 951134);     // 순위
        Unit.UnitStringUI.Set(unit_Strings, 8, 951135);     // 총점

        Unit.UnitStringUI.Set(unit_Strings, 9, 951136);     // 경기 결과
        Unit.UnitStringUI.Set(unit_Strings, 10, 951137);    // 본선전 라운드

        Unit.UnitStringUI.Set(unit_Strings, 11, 951009);    // 진행중인 챔피언십

        Unit.UnitStringUI.Set(unit_Strings, 12, 950145);    // 빈칸
        Unit.UnitStringUI.Set(unit_Strings, 13, 950609);    // 아이템 보상
    }

    /// <summary> 모든 챔피언십 화면에서 공용으로 쓰는 방 정보 </summary>
    private void ApplyRoomInfo()
    {
        if (null != ui_RoomInfo)
            ui_RoomInfo.Apply(roomInfo);

        UIUtil.SetText(label_UseRoster, roomInfo.rosterData.nameStringID);
        UIUtil.SetText(label_InningName, roomInfo.inningData.inningStringID);
        // String 951096 takes two arguments: the current member count formatted with 951094, and
        // the maximum formatted the same way when maxMemberCount is above 0. When the maximum is 0
        // or less, fixed string 951095 is used instead, so a room with 12 members and maximum 0
        // passes 12 plus 951095.
        UIUtil.SetText(label_MemberCount, 951096, Manage.Utility.GetStringFormat(951094, roomInfo.tryout.memberCount), roomInfo.tryout.maxMemberCount > 0 ? Manage.Utility.GetStringFormat(951094, roomInfo.tryout.maxMemberCount) : Manage.Utility.GetString(951095));
    }

    /// <summary> 예선전 정보 </summary>
    private void ApplyTryout()
    {
        // Tryout, TryoutReward and Wait show the tryout section. Any other state returns before
        // anything in it is touched.
        if (roomInfo.champState != ChampState.Tryout && roomInfo.champState != ChampState.TryoutReward && roomInfo.champState != ChampState.Wait)
            return;

        UIUtil.SetActive(rt_Tryout.gameObject, true);
        UIUtil.SetActive(rt_Tournament.gameObject, false);
        // The scroll snap is re-initialized only after the active section has changed, so it is
        // built over the section now showing.
        if (null != ui_ScrollSnap)
            ui_ScrollSnap.Initialize();

        // The sign of the point difference decides which point text and which base rank are shown
        // below.
        int diff = userInfo.tryoutPointDiff;

        UIUtil.SetText(label_TotalRoundOf, 951094, roomInfo.totalRoundOf);   // 예선전 진출 {0}
        UIUtil.SetText(label_UserRank, 951097, userInfo.tryoutRank);

        // With a totalRoundOf of 32 and only 20 players, or a user with no games, the base rank is
        // hidden and only a fixed point text is shown.
        if (userInfo.gameCount <= 0 || roomInfo.tryout.totalPlayUserCount < roomInfo.totalRoundOf)
        {
            // 예선전을 플레이한 사람이 없거나 플레이한 인원이 예선전 진출 인원보다 적은 경우
            UIUtil.SetActive(label_BaseRank, false);
            UIUtil.SetText(label_UserPoint, 951153);
        }
        else
        {
            UIUtil.SetActive(label_BaseRank, true);
            // A diff of -15 shows 15 through string 951119 and a diff of 15 shows 15 through
            // 951120. Both show the base rank as totalRoundOf. A diff of 0 uses 951121 and shows
            // the user's own rank.
            if(diff < 0)
            {
                UIUtil.SetText(label_BaseRank, 951097, roomInfo.totalRoundOf); // 기준 순위를 이용해서 표시 { 1 }위
                UIUtil.SetText(label_UserPoint, 951119, Mathf.Abs(diff));
            }
            else if(0 < diff)
            {
                UIUtil.SetText(label_BaseRank, 951097, roomInfo.totalRoundOf); // 기준 순위를 이용해서 표시 { 1 }위
                UIUtil.SetText(label_UserPoint, 951120, Mathf.Abs(diff));
            }
            else
            {
                UIUtil.SetText(label_BaseRank, 951097, userInfo.tryoutRank); // 유저 순위를 이용해서 표시 { 1 }위
                UIUtil.SetText(label_UserPoint, 951121);
            }
        }
    }

    private void ApplyTournament()
    {
        // Tournament and Reward are the only states that show the tournament section.
        if (roomInfo.champState != ChampState.Tournament && roomInfo.champState != ChampState.Reward)
            return;

        UIUtil.SetActive(rt_Tryout.gameObject, false);
        UIUtil.SetActive(rt_Tournament.gameObject, true);
        if(null != ui_ScrollSnap)
            ui_ScrollSnap.Initialize();

        // The round size is derived from the user's round number together with the room's total
        // round count.
        int roundof = Championship.Utility.GetRoundof(userInfo.roundNo, roomInfo.totalRoundNo);
        UIUtil.SetText(label_CurrRoundOf, Championship.Utility.GetChampionshipRoundOfName(roundof));    // 본선전 32강, 본선전 16강, 본선전 준결승, 본선전 결승

        int stringID = 0;
        // A user not in the room's current round, with no match, or whose match has ended gets
        // 951128, the same text as PlayBlock. Room states not listed in the switch leave stringID
        // at 0.
        if (userInfo.roundNo != roomInfo.roundNo || null == userMatch || userMatch.isMatchEnd)
        {
            stringID = 951128;
        }
        else
        {
            switch (roomInfo.roomState)
            {
                case RoomState.PlayReady:   stringID = 951126;      break;  // 준비상태
                case RoomState.PlaySingle:  stringID = 951127;      break;
                case RoomState.PlayBlock:   stringID = 951128;      break;  // 블록상태

                case RoomState.Reward:      stringID = 951150;      break;  // 보상상태
            }
        }

        UIUtil.SetText(label_PlayTime, stringID);

        // Reset so that a match state not handled below leaves 0 and not the play-time string.
        stringID = 0;
        if (null != userMatch) 
        {
            switch(userMatch.matchState)
            {
                case MatchState.Wait:       stringID = 951124;      break;  // 경기 결과 경기시간 전
                case MatchState.Playing:    stringID = 951125;      break;  // 경기 경과 경기중
                case MatchState.End:
                    {
                        // A win is decided only by comparing the match's winning seed with the
                        // user's seed number.
                        if (userMatch.winSeedNo == userInfo.seedNo) stringID = 951122;    // 경기 결과 승리
                        else                                        stringID = 951123;      // 경기 결과 패배
                    }
                    break;
            }
        }
        else
        {
            // A missing match is shown with the same result text as a lost match.
            stringID = 951123;      // 경기 결과 패배
        }

        UIUtil.SetText(label_MatchResult, stringID);
    }

    private void ApplyReward()
    {
        // Only the Winner rank reward is shown. A missing reward and a reward whose item is absent
        // from ItemTBL both fall back to the empty-reward object.
        ItemUnit reward = roomInfo.rewards.Get(RankType.Winner);
        if(null == reward)
        {
            // 최종 우승자 보상이 없음
             UIUtil.SetActive(go_EmptyReward, true);
             UIUtil.SetActive(go_WinnerReward, false);
            return;
        }

        ItemData itemData = ItemTBL.GetData(reward.itemTID);
        if(null == itemData)
        {
            // 아이템이 유효한지 않음
            UIUtil.SetActive(go_EmptyReward, true);
            UIUtil.SetActive(go_WinnerReward, false);
            return;
        }

        UIUtil.SetActive(go_EmptyReward, false);
        UIUtil.SetActive(go_WinnerReward, true);
        UIUtil.SetText(label_RewardName, itemData.itemName);

        // The item icon is optional, but the name label above is set either way.
        if (null != unit_RewardItem)
            unit_RewardItem.Apply(reward.itemTID, reward.itemCount, Unit.UnitItemUI.NameType.xCOUNT);
    }

    private void Rebuild()
    {
        // The flag is cleared first, so LateUpdate stops calling Rebuild until the next Apply.
        isRebuild = false;
        foreach (RectTransform rt in rt_Rebuilds)
        {
            LayoutRebuilder.ForceRebuildLayoutImmediate(rt);
        }
    }

    #region OnClick
    public void OnOKSound()
    {
        // Plays only the OK sound and is separate from the two click handlers.
        AppSound.PlayUISound(UIEffectSound.Ok);
    }

    public void OnClickMatchStart()
    {
        // Guarded so that a click before the owner assigns the callback is ignored.
        if (null == onMatchStart)
            return;

        onMatchStart();
    }

    public void OnClickRoomExit()
    {
        if (null == onRoomExit)
            return;

        onRoomExit();
    }
    #endregion
}
