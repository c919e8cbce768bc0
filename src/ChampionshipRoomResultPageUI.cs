/*
 * Fills a championship room result panel: Init sets a fixed caption, and Apply writes the room
 * name to the result label, adding a rank name only for a joined room.
 */
using UnityEngine;
using UnityEngine.UI;
using Lorrotix.UI;
using Unit;

public class ChampionshipRoomResultPageUI : UIBase
{
    [SerializeField] private UnitStringUI unit_Strings;
    [SerializeField] private UILabel      label_Result;

    public override void Init()
    {
        base.Init();

        InitString();
    }

    private void InitString()
    {
        UnitStringUI.Set(unit_Strings, 0, 951073);
    }

    public void Apply(Championship.RoomInfo roomInfo, Championship.User userInfo)
    {
        if (roomInfo.isJoinRoom)
        {
            // The rank name comes from the user's round compared with the room's total rounds.
            string rankName = Championship.Utility.GetRankName(userInfo.roundNo, roomInfo.totalRoundNo);
            UIUtil.SetText(label_Result, 951074, roomInfo.roomName, rankName);
        }
        else
        {
            UIUtil.SetText(label_Result, 951075, roomInfo.roomName);
        }
    }
}
