/*
 * Keeps a card cover's selection highlight and identifying numbers, and passes clicks to whoever
 * subscribed. OnClick reports the stored Type and Index, and OnClickCard reports the assigned
 * PlayerCard_Base.
 */
using UnityEngine;
using UnityEngine.UI;

public class CardCoverUI : UIManager
{
    [SerializeField]
    Image iamge_selection = null;

    PlayerCard_Base playerCard = null;

    public dgOnUIEventArg2 onClick;
    public System.Action<PlayerCard_Base> onClickCard;

    //// 메시지받을 때 쓰이는 = 어디서 사용하는지
    int type = -1;
    /// <summary>
    /// Starts at -1 and stays there until SetIndex assigns a value.
    /// </summary>
    int index = -1;
    // 탑재해야하는 타입 = 0 파워에 아직 탑재중이면=1
    int position = -1;

    public int Type { get { return type; } set { type = value; } }
    public int Index { get { return index; } set { index = value; } }
    public int Position { get { return position; } set { position = value; } }
    public PlayerCard_Base PlayerCard { get { return playerCard; } set { playerCard = value; } }

    public void SetIndex(int index) {
        Index = index;
    }

    public void SetIndex(int type, int index) {
        Type = type;
        Index = index;
    }

    public void SetPosition(int position) {
        Position = position;
    }

    public void SetSelect(bool active) {
        iamge_selection.enabled = active;
    }
        
    /// <summary>
    /// Type and Index are read when the click happens, so a later SetIndex changes what is
    /// reported. With no handler attached, the click is dropped.
    /// </summary>
    public void OnClick() {
        if (null != onClick) {
            onClick(Type, Index);
        }
    }

    public void OnClickCard() {
        if (null != onClickCard) {
            onClickCard(playerCard);
        }
    }
}
