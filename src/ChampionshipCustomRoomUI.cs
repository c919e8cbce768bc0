/*
 * Shows the summary panel of a custom championship room: child info and reward panels, a round
 * schedule tooltip while the room is playing, the invite button, and three sliders for current,
 * minimum and maximum member counts. Init prepares the child panels and strings; Apply stores the
 * room and, when it is not null, calls Refresh, which pushes the stored room to every part.
 */
using Lorrotix.UI;
using System;
using UnityEngine;
using UnityEngine.UI;

public class ChampionshipCustomRoomUI : UIBase
{
    #region ([SerializeField] private) 변수
    [SerializeField] private Unit.UnitStringUI unit_Strings = null;

    [SerializeField] private ChampionshipCustomRoomInfoUI ui_RoomInfo = null;
    [SerializeField] private ChampionshipCustomRoomRewardUI ui_RoomReward = null;
    [SerializeField] private ToolTipUI ui_ToolTip = null;

    [SerializeField] private Slider slider_Cur = null;
    [SerializeField] private Slider slider_Min = null;
    [SerializeField] private Slider slider_Max = null;

    [SerializeField] private UIButton button_Invite = null;
    #endregion

    #region 프로퍼티
    /// <summary>
    /// Holds the last room passed to Apply, including null; Refresh reads only this value.
    /// </summary>
    public Championship.RoomInfo roomInfo { get; private set; }
    #endregion

    #region 함수
    #region 기본 함수
    /// <summary>
    /// 기본 초기화 함수 입니다.
    /// </summary>
    public override void Init()
    {
        base.Init();

        if (null != ui_RoomInfo)
        {
            ui_RoomInfo.Init();
        }

        if (null != ui_RoomReward)
        {
            ui_RoomReward.Init();
        }

        InitString();
    }

    /// <summary>
    /// 데이터 적용 함수 입니다.
    /// </summary>
    /// <param name="roomInfo"></param>
    public void Apply(Championship.RoomInfo roomInfo)
    {
        this.roomInfo = roomInfo;

        //대회 방 정보 없음
        if (roomInfo == null)
        {
            // A null room is stored but leaves the current display unchanged.
            return;
        }

        Refresh();
    }

    /// <summary>
    /// Uses the stored roomInfo without a null check, so Apply must first have received a non-null
    /// room.
    /// </summary>
    public void Refresh()
    {
        ApplyRoomBase();
        ApplyToolTip();

        ApplyReward();
    }
    #endregion

    #region 설정 함수
    /// <summary>
    /// 기본 문자열 설정 함수 입니다.
    /// </summary>
    private void InitString()
    {
        Unit.UnitStringUI.Set(unit_Strings, 0, 950038);    //대전정보
        Unit.UnitStringUI.Set(unit_Strings, 1, 950025);    //모집완료
        Unit.UnitStringUI.Set(unit_Strings, 2, 950026);    //탈락
        Unit.UnitStringUI.Set(unit_Strings, 3, 950027);    //불참
        Unit.UnitStringUI.Set(unit_Strings, 4, 950028);    //패배
    }

    /// <summary>
    /// 대회 기본 정보 설정 함수 입니다.
    /// </summary>
    private void ApplyRoomBase()
    {
        if (null != ui_RoomInfo)
        {
            ui_RoomInfo.Apply(roomInfo);
        }

        if (null != ui_RoomReward)
        {
            ui_RoomReward.Apply(roomInfo);
        }
    }

    /// <summary>
    /// 툴팁 설정 함수 입니다.
    /// </summary>
    private void ApplyToolTip()
    {
        // The tooltip is shown only while the room is playing and is rebuilt from scratch on each
        // refresh.
        UIUtil.SetActive(ui_ToolTip, roomInfo.isPlaying);
        if (roomInfo.isPlaying && null != ui_ToolTip)
        {
            ui_ToolTip.Init();

            string toolTip = string.Format("{0}\n", Manage.Utility.GetString(950142));

            int nextRoundNo = roomInfo.totalRoundNo;
            int roundNo = 0;
            // One line per timeTables entry: the entry value is used both as the round number and
            // as the key for its start time, and each line gets the round name with that hour and
            // minute.
            for (int idx = 0; idx < roomInfo.timeTables.Count; idx++)
            {
                roundNo = roomInfo.timeTables[idx];
                int roundOf = Championship.Utility.GetRoundof(roundNo, nextRoundNo);

                DateTime time = roomInfo.timeTables.Get(roundNo);

                string contents = Manage.Utility.GetStringFormat(950143, Championship.Utility.GetChampionshipRoundOfName(roundOf), time.Hour, time.Minute);
                toolTip = string.Format("{0}\n{1}", toolTip, contents);
            }

            roundNo++;
            // A closing string is appended after the schedule lines, separated by a space.
            toolTip = string.Format("{0} {1}", toolTip, Manage.Utility.GetString(950144));

            ui_ToolTip.SetString(toolTip);
        }

        // Invite is visible while the room is waiting and clickable only during Recruit.
        UIUtil.SetActive(button_Invite, roomInfo.isWaiting);
        UIUtil.SetButtonEnabled(button_Invite, roomInfo.roomState == Championship.RoomState.Recruit);
    }

    private void ApplyReward()
    {
        // All three sliders span 0 to max; with max 16, min 4 and 9 members, the current slider
        // sits at 9, the minimum marker at 4 and the maximum slider is full.
        int min = roomInfo.minMemberCount;
        int max = roomInfo.maxMemberCount;

        int memberCount = roomInfo.memberCount;

        if (null != slider_Cur)
        {
            slider_Cur.minValue = 0f;
            slider_Cur.maxValue = max;
            slider_Cur.value = memberCount;
        }

        if (null != slider_Min)
        {
            slider_Min.minValue = 0f;
            slider_Min.maxValue = max;
            slider_Min.value = min;
        }

        if (null != slider_Max)
        {
            slider_Max.minValue = 0f;
            slider_Max.maxValue = max;
            slider_Max.value = max;
        }
    }
    #endregion
    #endregion
}
