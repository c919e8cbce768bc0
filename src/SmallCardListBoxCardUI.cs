/*
 * Shows one small player card in a list box, with a selection highlight. Init creates the card
 * once under the card root and routes its click and long press to onCardSelected and
 * onCardLongPress, passing on the player the card reports. Apply binds a player and clears the
 * selection.
 */
using UnityEngine;

public class SmallCardListBoxCardUI : UIBase
{
    public System.Action<PlayerBase> onCardSelected;
    public System.Action<PlayerBase> onCardLongPress;
    [SerializeField]
    private GameObject goCardRoot;

    [SerializeField]
    private GameObject goSelected;

    private PlayerCard_Normal playerCard;
    public PlayerBase playerBase { get; private set; }
    public bool isSelected { get; private set; }
    public override void Init()
    {
        base.Init();

        if(null == playerCard)
        {
            playerCard = GameObject.Instantiate<PlayerCard_Normal>(AppResc.playerCard_Small);
            playerCard.transform.SetParent(goCardRoot.transform);
            playerCard.transform.localScale = Vector3.one;
            playerCard.transform.localPosition = Vector3.zero;
            playerCard.onClickCard.Set(OnClickCard);
            playerCard.onLongPress.Set(OnLongClickCard);
        }
    }

    public void Apply(PlayerBase pBase)
    {
        playerBase = pBase;
        // A null player is stored, but the early return leaves the card and the selection state as
        // they were.
        if (null == playerBase)
        {
            return;
        }

        if(null != playerCard)
        {
            playerCard.SetPlayer(playerBase);
        }

        isSelected = false;
        SetSelected(isSelected);
    }

    //! 개별 선수의 selected 상태를 설정해줌
    public void SetSelected(bool bSelected)
    {
        isSelected = bSelected;
        // The flag and the highlight object are set together so that they stay in step.
        UIUtil.SetActive(goSelected, bSelected);
    }

    private void OnClickCard(PlayerBase playerBase)
    {
        if (null != onCardSelected)
        {
            onCardSelected(playerBase);
        }
    }

    void OnLongClickCard(PlayerBase playerBase)
    {
        if (null != onCardLongPress)
        {
            onCardLongPress(playerBase);
        }
    }

}
