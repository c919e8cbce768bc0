/*
 * One entry in the mailbox list. Apply stores the mail, picks an alternating background from the
 * row index, and fills in the mail type, the expiry countdown and any item or player-card reward.
 * Update rewrites the countdown every frame, so it keeps ticking while the entry is shown. The
 * buttons report the mail's UID through onRecv, onDelete or onSelect and leave the action itself
 * to the owner.
 */
using UnityEngine;
using UnityEngine.UI;

public class MailBoxItemUI : UIBase
{
    [SerializeField] private Unit.UnitStringUI  unitStrings;
    [SerializeField] private Unit.UnitItemUI    unit_ItemUI;
    [SerializeField] private Text               text_Contents;
    [SerializeField] private Text               text_ItemName;
    [SerializeField] private Text               text_ExpireTime;
    [SerializeField] private Image[]            Image_BGs;
    [SerializeField] private Image              Image_Select;
    private MailBox.MailData                    mailData;
    public System.Action<int>                   onRecv;
    public System.Action<int>                   onDelete;
    public System.Action<int>                   onSelect;

    public int                                  mailUID
    {
        // Returns 0 when no mail is stored.
        get{ return (null == mailData) ? 0 : mailData.mailUID; }
    }

    /// <summary>
    /// Runs every frame and passes mailData to GetExpireTime, which reads its timer, so the entry
    /// should only be active after Apply has given it mail.
    /// </summary>
    private void Update()
    {
        UIUtil.SetText(
            text_ExpireTime, 
            Manage.Utility.GetStringFormat(980011, GetExpireTime(mailData))  // 보관 기간까지 {0}일 남음
            );
    }

    public void Apply(MailBox.MailData mailData, int idx)
    {
        this.mailData = mailData;
        RefreshBG(idx);
        Refresh();
        ApplyString();
    }

    public void Refresh()
    {
        if (null == mailData) {
            return;
        }
        
        RefreshMail();

        // A mail may carry an item, a player card or both. The card branch runs second, so its
        // name-only display replaces the name-and-count display set by the item branch.
        if (null != mailData.itemUnit) {
            RefreshItemMail();
        }

        if (null != mailData.playerBase) {
            RefreshCardMail();
        }
    }

    public void SetSelect(bool bSelect)
    {
        UIUtil.SetActive(Image_Select, bSelect);
    }

    // Private Methods
    private void ApplyString()
    {
        Unit.UnitStringUI.Set(unitStrings, 0, 980006);  // 선수 카드
        Unit.UnitStringUI.Set(unitStrings, 1, 980007);  // 아이템
    }

    private void RefreshBG(int idx)
    {
        // Even indices show the first background and odd indices the second; for example, idx 5
        // gives 5 % 2 = 1, which activates Image_BGs[1]. Any third or later background never
        // matches and stays hidden.
        for (int i = 0; i < Image_BGs.Length; i++) {
            UIUtil.SetActive(Image_BGs[i], (idx % 2 == i));
        }
    }

    private void RefreshMail()
    {
        UIUtil.SetText(text_Contents, CommonMailTypeTBL.GetName(mailData.mailType));
        UIUtil.SetText(
            text_ExpireTime, 
            Manage.Utility.GetStringFormat(980011, GetExpireTime(mailData))  // 보관 기간까지 {0}일 남음
            );
    }

    private void RefreshItemMail()
    {
        if(null == unit_ItemUI) {
            return;
        }
        unit_ItemUI.Apply(mailData.itemUnit, Unit.UnitItemUI.NameType.NAMExCOUNT);
    }

    private void RefreshCardMail()
    {
        if (null != unit_ItemUI) {
            unit_ItemUI.Apply(mailData.itemUnit, Unit.UnitItemUI.NameType.NAME);
        }
        // year % 100 keeps only the last two digits of the player's year for the formatted name.
        UIUtil.SetText(text_ItemName, Manage.Utility.GetStringFormat(980023, mailData.playerBase.year % 100, mailData.playerBase.name));
    }

    private string GetExpireTime(MailBox.MailData mailData)
    {
        return Manage.Utility.ToTimerString(mailData.expireTimer, true);
    }

    public void OnReceive()
    {
        if(null != onRecv) {
            onRecv(mailData.mailUID);
        }
    }

    public void OnDelete()
    {
        if(null != onDelete) {
            onDelete(mailData.mailUID);
        }
    }

    public void OnSelect()
    {
        if(null != onSelect) {
            onSelect(mailData.mailUID);
        }
    }

}
