/*
 * Shows an account's name and emblem on the dashboard; Init only prepares the optional string UI.
 */
using UnityEngine;
using UnityEngine.UI;
using Lorrotix.UI;

public class DashBoardUserNameUI : UIBase
{
    [SerializeField] private Unit.UnitStringUI stringUI = null;
    [SerializeField] private UILabel label_UserName = null;
    [SerializeField] private UISprite sprite_Emblem = null;

    public override void Init()
    {
        base.Init();

        if (null != stringUI)
        {
            stringUI.Init();
        }
    }

    public void Apply(DashBoardManager.Account account)
    {
        UIUtil.SetText((Text)label_UserName, account.accountName);
        // The emblem is looked up from account.emblemTID, and the label and sprite fields are cast
        // to Text and Image for UIUtil.
        UIUtil.SetImage((Image)sprite_Emblem, Manage.Emblem.Utility.GetUserEmblem(account.emblemTID), false);
    }
}
