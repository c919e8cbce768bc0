/*
 * Shows one friend row in the quick-match friend list. SetItem keeps the friend's account ID for
 * later lookups and colors the online indicator according to the online flag.
 */
using Unit;

using UnityEngine;
using UnityEngine.UI;

public class QuickMatchFriendItemUI : UIBase
{
    [SerializeField] private UnitTeamUI unit_Team = null;
    [SerializeField] private Image Image_Online = null;
    [SerializeField] private Text text_Stat1 = null;
    [SerializeField] private Text text_Stat2 = null;
    [SerializeField] private Text text_Stat3 = null;

    public int userID { get; private set; }

    void Start()
    {

    }

    void Update()
    {

    }

    public void SetItem(UserInfo user, bool online)
    {
        userID = user.accountID;
        ColorSetter.SetColor(Image_Online.gameObject, (online) ? ColorSetter.State.Online : ColorSetter.State.Offline);
    }
}
