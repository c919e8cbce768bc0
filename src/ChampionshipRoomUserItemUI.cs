///--------------------------------------------------------------------------
/// 챔피언십 방 선수 정보 틀
///--------------------------------------------------------------------------
using EventMode.Championship;
using System;
using UnityEngine;
using UnityEngine.UI;

// 챔피언십 방 선수틀
public class ChampionshipRoomUserItemUI : UIBase {
    [SerializeField] private GameObject go_MainGroup;
    [SerializeField] private Image Image_Emblem;
    [SerializeField] private Text text_Level;
    [SerializeField] private Text text_UserName;
    [SerializeField] private Toggle toggle_Ready;
    [SerializeField] private Image image_MyTeam;

    public Action<int, int> onDetail { get; set; }

    /// <summary>
    /// Holds the row last passed to Apply so OnClickDetail can report its account; null marks an
    /// empty slot.
    /// </summary>
    EventMode.Championship.User user = null;

    // 선수 정보 표시
    public void Apply( EventMode.Championship.User user ) {
        this.user = user;

        // A null user hides the whole main group, which is how a page with fewer users than slots
        // shows blank rows.
        if( user == null ) {
            UIUtil.SetActive( go_MainGroup, false );
        }
        else {
            UIUtil.SetActive( go_MainGroup, true );
            UIUtil.SetText( text_Level, 950060, user.accountLV );
            UIUtil.SetText( text_UserName, user.accountName );
            UIUtil.SetImage( Image_Emblem, Manage.Emblem.Utility.GetUserEmblem( user.emblemTID ) );
            UIUtil.SetActive( image_MyTeam, user.isUser );

            // The ready toggle is optional in the prefab; only its isOn is set from the user's
            // ready flag.
            if( null != toggle_Ready ) {
                toggle_Ready.isOn = user.isReady;
            }
        }
    }

    public void OnClickDetail() {
        // Clicks on an empty slot are ignored.
        if( user == null ) {
            return;
        }

        if( onDetail != null ) {
            // Forwards the row's accountID and accountDivision to the subscriber, if any.
            onDetail.Invoke( user.accountID, user.accountDivision );
        }
    }

    public void OnOKSound() {
        AppSound.PlayUISound( UIEffectSound.Ok, true, 0f, 0f );
    }
}
