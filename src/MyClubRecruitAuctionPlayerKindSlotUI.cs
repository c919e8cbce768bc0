/*
 * Shows one selectable player card in a toggle row. Apply stores the card template id, clears the
 * toggle, builds a player from that id to fill the player view and kind name, joins the given
 * toggle group, and picks the background colour from the row index. When the toggle turns on, the
 * stored card id is sent to onClickSlot.
 */
using System;
using Unit;
using UnityEngine;
using UnityEngine.Assertions;
using UnityEngine.UI;

public class MyClubRecruitAuctionPlayerKindSlotUI : UIBase
{
    [SerializeField] UnitPlayerUI   uiPlayer    = null;
    [SerializeField] Text           text_Kind   = null;
    [SerializeField] ColorSetter    colorSetter_Bg = null;
    [SerializeField] GameObject     go_Selected = null;
    [SerializeField] Toggle         toggle      = null;

    /// <summary>
    /// Set by Apply and passed unchanged to onClickSlot when the slot is selected.
    /// </summary>
    int         cardTID = 0;

    public Action< int >        onClickSlot;


    #region create
    #endregion

    #region callback
    #endregion

    #region public
    public void Apply(
            int                 idx
        ,   int                 cardTID
        ,   ToggleGroup         group
    )
    {
        this.cardTID  = cardTID;

        // Clears any earlier on state before the slot is filled and grouped.
        if( null != toggle ){ toggle.isOn = false; }

        SetPlayer();
        SetGroup(group);
        SetColor(idx);
    }
    #endregion

    #region private
    private void SetPlayer()
    {
        if( null != uiPlayer ){
            // If no player is built from the id, the player view and kind text are not updated.
            var player = PlayerFactory.BuildNewCard(this.cardTID);
            if (player != null) {
              uiPlayer.Apply(player);
              var resTbl = PlayerDefineKindTBL.GetData(player.cardKindTID);
              if (resTbl != null) {
                UIUtil.SetText(text_Kind, resTbl.name);
              }
            }
        }
    }
    private void SetGroup(
             ToggleGroup        group
    )
    {
        if( null != toggle ){ toggle.group = group; }
    }
    private void SetColor(int idx)
    {
        // Even index uses Custom0 and odd uses Custom1, e.g. rows 0, 1, 2 get Custom0, Custom1,
        // Custom0; a negative odd index gives -1 and also takes Custom1.
        if (idx % 2 == 0)
        {
            colorSetter_Bg.SetColor(ColorSetter.State.Custom0);
        }
        else
        {
            colorSetter_Bg.SetColor(ColorSetter.State.Custom1);
        }
    }
    #endregion

    #region コールバック
    public void OnClickSlot(bool isOn)
    {
        // Turning off is ignored, so moving the selection within the group only reports the slot
        // that turned on.
        if ( isOn ) {
            toggle.isOn = true;
            if (null != onClickSlot) { onClickSlot(this.cardTID); }
        }
    }
    #endregion

    #region webrequest
    #endregion
}
