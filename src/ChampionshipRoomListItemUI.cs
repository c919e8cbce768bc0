/*
 * Shows one championship room in a list: Apply stores the room and either hides the row or fills
 * the nested item, and a click reports that stored room's ID to whoever set onEnterRoom.
 */
using UnityEngine;
using EventMode.Championship;

public class ChampionshipRoomListItemUI : UIBase
{
    [SerializeField] ChampionshipRoomItemUI ui_RoomItem;

    RoomInfo roomInfo = null;

    public System.Action<int> onEnterRoom = null;

    public override void Init()
    {
        base.Init();

        if (null != ui_RoomItem)
        {            
            ui_RoomItem.Init();
        }
    }

    public void Apply(RoomInfo roomInfo)
    {
        this.roomInfo = roomInfo;

        // A null room hides the whole row; the field is still overwritten with null first.
        if (roomInfo == null)
        {
            UIUtil.SetActive(this.gameObject, false);
            return;
        }

        UIUtil.SetActive(this.gameObject, true);

        if (null != ui_RoomItem)
        {
            ui_RoomItem.Apply( roomInfo );
        }
    }

    public void OnClicked()
    {

        if (null != onEnterRoom)
        {
            onEnterRoom( roomInfo.roomID );
        }
        
    }

    public void OnOKSound()
    {

        // Plays the UI confirm sound.
        AppSound.PlayUISound(UIEffectSound.Ok, true, 0f, 0f);

    }

}
