using EventMode.Championship;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The face of one room in the room list: name, entrant range and entry fee.
/// </summary>
public class ChampionshipRoomItemUI : UIBase
{
    [SerializeField] private Text text_RoomName;
    [SerializeField] private Text text_MemberCount;
    [SerializeField] private Text text_JoinFee;
    [SerializeField] private GameObject go_Playing;

    public void Apply(RoomInfo roomInfo)
    {
        UIUtil.SetText(text_RoomName, roomInfo.roomSetInfo.roomName);
        UIUtil.SetText(text_MemberCount, string.Format("{0}~{1}", roomInfo.minMemberCount, roomInfo.maxMemberCount));
        // A free room shows the free-entry string instead of a price.
        if (roomInfo.joinFee <= 0)
            UIUtil.SetText(text_JoinFee, 950115);
        else
            UIUtil.SetText(text_JoinFee, Manage.Utility.GetNumberString(roomInfo.joinFee));
        UIUtil.SetActive(go_Playing, roomInfo.isPlaying);
    }
}
