/*
 * Fills a Unity detail panel for one championship room with its schedule, membership counts, the
 * local player's standing and the Join, Lineup and Enter buttons. Apply stores a room and calls
 * Refresh, which runs the time, room, user and button steps in that order, each reading the stored
 * roomInfo. The user step also reads the player record held by the ChampionshipManager singleton.
 * Init binds the static texts and is separate from Apply. Button handlers pass the room's tryout
 * UID to delegates the owner assigns.
 */
using UnityEngine;
using UnityEngine.UI;
using Lorrotix.UI;
using Manage;
using Unit;

public class ChampionshipOfficialLobbyDetailUI : UIBase
{
    /// <summary>
    /// Set only through Apply; Refresh returns early and leaves every widget untouched while it is
    /// null.
    /// </summary>
    Championship.RoomInfo roomInfo { get; set; }

    /// <summary>
    /// Read from the manager singleton on every access rather than cached, so each Refresh shows
    /// the manager's current user record.
    /// </summary>
    Championship.User userInfo { get { return Singleton<ChampionshipManager>.Inst.userInfo; } }

    [SerializeField]
    private UnitStringUI unit_Strings;

    [HeaderAttribute("TIME DATAS")]

    [SerializeField]
    private GameObject go_TimeEmptyGroup;

    [SerializeField]
    private GameObject go_TimeValueGroup;

    [SerializeField]
    private UIColorGroup cg_TimeColorGroup;

    [SerializeField]
    private UILabel label_PreliminaryTime;

    [SerializeField]
    private UILabel label_TournamentTime;

    [HeaderAttribute("ROOM DATAS")]

    [SerializeField]
    private UILabel label_MemberCount;

    [SerializeField]
    private UILabel label_StartRoundOf;

    [HeaderAttribute("USER DATAS")]

    [SerializeField]
    private GameObject go_UserEmptyGroup;

    [SerializeField]
    private GameObject go_PreliminaryEmptyGroup;

    [SerializeField]
    private GameObject go_PreliminaryValueGroup;

    [SerializeField]
    private GameObject go_TournamentGroup;

    [SerializeField]
    private UILabel label_PreliminaryRank;

    [SerializeField]
    private UILabel label_PreliminaryRecord;

    [SerializeField]
    private UILabel label_TournamentUserRound;

    [SerializeField]
    private UIButton button_Join;

    [SerializeField]
    private UIButton button_Lineup;

    [SerializeField]
    private UIButton button_Enter;
    
    /// <summary>
    /// Receives roomInfo.tryout.UID; the same holds for onEnterRoom, while onLineup gets no
    /// argument.
    /// </summary>
    public System.Action<int> onJoinRoom;

    public System.Action onLineup;

    public System.Action<int> onEnterRoom;

    public override void Init()
    {
        base.Init();

        InitString();
    }

    private void InitString()
    {
        // Binds slots 0 through 15 of unit_Strings in order; some numbers repeat, as slots 2, 9
        // and 10 share one and slots 3 and 12 share another.
        UnitStringUI.Set(unit_Strings, 0, 951083);
        UnitStringUI.Set(unit_Strings, 1, 951084);
        UnitStringUI.Set(unit_Strings, 2, 951085);
        UnitStringUI.Set(unit_Strings, 3, 951086);
        UnitStringUI.Set(unit_Strings, 4, 951087);
        UnitStringUI.Set(unit_Strings, 5, 951088);
        UnitStringUI.Set(unit_Strings, 6, 951089);
        UnitStringUI.Set(unit_Strings, 7, 951090);
        UnitStringUI.Set(unit_Strings, 8, 951091);
        UnitStringUI.Set(unit_Strings, 9, 951085);
        UnitStringUI.Set(unit_Strings, 10, 951085);
        UnitStringUI.Set(unit_Strings, 11, 951092);
        UnitStringUI.Set(unit_Strings, 12, 951086);
        UnitStringUI.Set(unit_Strings, 13, 951005);
        UnitStringUI.Set(unit_Strings, 14, 951006);
        UnitStringUI.Set(unit_Strings, 15, 951007);
    }

    public void Apply( Championship.RoomInfo roomInfo)
    {
        // Replaces the stored room before refreshing, so the handlers below act on whichever room
        // was applied last.
        this.roomInfo = roomInfo;

        Refresh();
    }

    public void Refresh()
    {
        if (null == roomInfo)
        {
            return;
        }

        // Every step below dereferences roomInfo, which is why the null guard comes first.
        ApplyTimeInfo();

        ApplyRoomInfo();

        ApplyUserInfo();

        RefreshButtonState();
    }

    private void ApplyTimeInfo()
    {
        // Recruit hides the times and uses Normal, tryout states use Normal, the StartWait through
        // PlayBlock states use Custom0, and any other state, such as Reward or End, falls to
        // Custom1.
        ColorUnit.State colotState = ColorUnit.State.Normal;
        bool isTimeEmptyActive = false;

        switch (roomInfo.roomState)
        {
            case Championship.RoomState.Recruit: { isTimeEmptyActive = true; colotState = ColorUnit.State.Normal; } break;
            case Championship.RoomState.TryoutPlay:
            case Championship.RoomState.TryoutBlock:
            case Championship.RoomState.TryoutReward: { colotState = ColorUnit.State.Normal; } break;
            
            case Championship.RoomState.StartWait:
            case Championship.RoomState.PlayReady:
            case Championship.RoomState.PlaySingle:
            case Championship.RoomState.PlayBlock: { colotState = ColorUnit.State.Custom0; } break;
            default: colotState = ColorUnit.State.Custom1; break;
        }

        // The color group is optional, unlike the labels and groups, which go straight to UIUtil.
        if (null != cg_TimeColorGroup)
        {
            cg_TimeColorGroup.Set(colotState);
        }

        UIUtil.SetActive(go_TimeEmptyGroup, isTimeEmptyActive);

        UIUtil.SetActive(go_TimeValueGroup, !isTimeEmptyActive);

        if (false == isTimeEmptyActive)
        {
            // timeTables is read by fixed index: 0 and 1 bound the preliminary, 2 and 3 the
            // tournament.
            System.DateTime preliminaryStart = roomInfo.timeTables.Get(0);
            System.DateTime preliminaryEnd = roomInfo.timeTables.Get(1);
            System.DateTime tournamentStart = roomInfo.timeTables.Get(2);
            System.DateTime tournamentEnd = roomInfo.timeTables.Get(3);
            // Both labels share one format and get eight numbers, month, day, hour and minute of
            // the start and then the end.
            UIUtil.SetText(label_PreliminaryTime, 951093,
                           preliminaryStart.Month, preliminaryStart.Day, preliminaryStart.Hour, preliminaryStart.Minute,
                           preliminaryEnd.Month, preliminaryEnd.Day, preliminaryEnd.Hour, preliminaryEnd.Minute);

            UIUtil.SetText(label_TournamentTime, 951093,
                           tournamentStart.Month, tournamentStart.Day, tournamentStart.Hour, tournamentStart.Minute,
                           tournamentEnd.Month, tournamentEnd.Day, tournamentEnd.Hour, tournamentEnd.Minute);
        }

    }

    private void ApplyRoomInfo()
    {
        string memberCount = Utility.GetStringFormat(951094, roomInfo.tryout.memberCount);
        // A maximum of zero or less switches to a different format; for example a maximum of 32
        // uses the same format as the current count, while 0 does not.
        string memberMax = Utility.GetStringFormat(0 >= roomInfo.tryout.maxMemberCount ? 951095 : 951094, roomInfo.tryout.maxMemberCount);

        string roundOfText = null;

        // During Recruit the round label shows a dash instead of the name for totalRoundOf.
        if (roomInfo.roomState == Championship.RoomState.Recruit)
        {
            roundOfText = "-";
        }
        else
        {
            roundOfText = Championship.Utility.GetChampionshipRoundOfName(roomInfo.totalRoundOf);
        }
        

        UIUtil.SetText(label_MemberCount, 951096, memberCount,memberMax);

        UIUtil.SetText(label_StartRoundOf, roundOfText);
    }

    private void ApplyUserInfo()
    {
        // A player outside this room sees only the empty user group; the tryout and tournament
        // groups stay hidden.
        if(false == roomInfo.isJoinRoom)
        {
            UIUtil.SetActive(go_UserEmptyGroup, true);

            UIUtil.SetActive(go_PreliminaryEmptyGroup, false);
            UIUtil.SetActive(go_PreliminaryValueGroup, false);
            UIUtil.SetActive(go_TournamentGroup, false);
            return;
        }

        UIUtil.SetActive(go_UserEmptyGroup, false);

        // All three groups are cleared before the switch, so at most one is shown, and a state the
        // switch does not list leaves all of them hidden.
        UIUtil.SetActive(go_PreliminaryEmptyGroup, false);
        UIUtil.SetActive(go_PreliminaryValueGroup, false);
        UIUtil.SetActive(go_TournamentGroup, false);
      
        switch(roomInfo.roomState)
        {
            case Championship.RoomState.Recruit:
            {
                UIUtil.SetActive(go_PreliminaryEmptyGroup, true);
            }
            break;
            case Championship.RoomState.TryoutPlay:
            case Championship.RoomState.TryoutBlock:
            case Championship.RoomState.TryoutReward:
            {
                // With no games played the record would be all zeros, so the empty preliminary
                // group is shown instead.
                if (0 >=  userInfo.gameCount)
                {
                    UIUtil.SetActive(go_PreliminaryEmptyGroup, true);
                }
                else
                {
                    UIUtil.SetActive(go_PreliminaryValueGroup, true);
                    UIUtil.SetText(label_PreliminaryRank, 951097, userInfo.tryoutRank);

                    UIUtil.SetText(label_PreliminaryRecord, 951098,
                                   userInfo.gameCount, userInfo.winCount, userInfo.drawCount,
                                   userInfo.loseCount, userInfo.tryoutPoint);
                }

            } break;

            case Championship.RoomState.StartWait:
            case Championship.RoomState.PlayReady:
            case Championship.RoomState.PlaySingle:
            case Championship.RoomState.PlayBlock:
            case Championship.RoomState.Reward:
            case Championship.RoomState.End:
            {
                UIUtil.SetActive(go_TournamentGroup, true);

                int roundOf = 0;

                // Compares the player's round to the room's. With room round 2 and user round 3
                // the first branch labels the user's round 3. With room 3 and user 2 the second
                // labels round 3 (user + 1) using another format. With equal rounds, isMatchEnd
                // picks between those two.
                if ( roomInfo.roundNo < userInfo.roundNo)
                {
                    roundOf = Championship.Utility.GetRoundof(userInfo.roundNo, roomInfo.totalRoundNo);
                    UIUtil.SetText(label_TournamentUserRound, 951100, Championship.Utility.GetChampionshipRoundOfName(roundOf));

                }
                else if (userInfo.roundNo < roomInfo.roundNo)
                {
                    roundOf = Championship.Utility.GetRoundof(userInfo.roundNo+1, roomInfo.totalRoundNo);
                    UIUtil.SetText(label_TournamentUserRound, 951101,Championship.Utility.GetChampionshipRoundOfName(roundOf));
                }
                else
                {
                    // When rounds are equal a finished match points to the next round with the
                    // same text as a player who is behind, and an unfinished match shows the
                    // current round with a third format.
                    if (userInfo.isMatchEnd)
                    {
                        roundOf = Championship.Utility.GetRoundof(userInfo.roundNo + 1, roomInfo.totalRoundNo);
                        UIUtil.SetText(label_TournamentUserRound, 951101, Championship.Utility.GetChampionshipRoundOfName(roundOf));
                    }
                    else
                    {
                        roundOf = Championship.Utility.GetRoundof(userInfo.roundNo, roomInfo.totalRoundNo);
                        UIUtil.SetText(label_TournamentUserRound, 951102, Championship.Utility.GetChampionshipRoundOfName(roundOf));
                    }
                }
            }
            break;
        }
    }

    private void RefreshButtonState()
    {
        // While the room is waiting, exactly one of Join and Lineup is visible, chosen by
        // membership; Enter appears only once waiting ends.
        UIUtil.SetActive(button_Join, roomInfo.isWaiting && false == roomInfo.isJoinRoom);

        UIUtil.SetActive(button_Lineup, roomInfo.isWaiting && roomInfo.isJoinRoom);
       
        UIUtil.SetActive(button_Enter, false == roomInfo.isWaiting);

        // Join is enabled from the manager's flag, not this room's, so it is disabled while the
        // player is in any room.
        UIUtil.SetButtonEnabled(button_Join, false == Singleton<ChampionshipManager>.Inst.isJoinRoom);

        // Enter can be visible but disabled for a room the player did not join.
        UIUtil.SetButtonEnabled(button_Enter, roomInfo.isJoinRoom);
    }

    public void OnClickJoinRoom()
    {
        // An unset delegate makes the click do nothing; the UID is read from roomInfo without a
        // check, so Apply must have run first.
        if(null == onJoinRoom)
        {
            return;
        }

        onJoinRoom(roomInfo.tryout.UID);
    }

    public void OnClickLineupManage()
    {
        // Same guard as the join handler; the owner decides what lineup management opens.
        if(null == onLineup)
        {
            return;
        }

        onLineup();
    }

    public void OnClickEnterRoom()
    {
        // Sends the same tryout UID as joining, so the owner's delegate can tell the two actions
        // apart only by which one is called.
        if(null == onEnterRoom)
        {
            return;
        }

        onEnterRoom(roomInfo.tryout.UID);
    }

    public void OnOKSound()
    {
        // Plays the Ok UI effect and does nothing else.
        AppSound.PlayUISound(UIEffectSound.Ok, true, 0f, 0f);
    }
}
