/*
 * Fills the training result panel. Init sets its fixed strings, and Apply shows the player's card,
 * a title, the trained stat's name and the player's current value for that stat formatted by
 * GetMoneyText. The OK button forwards to onClickOk.
 */
using UnityEngine;
using Lorrotix.UI;

public class PlayerTrainingResultUI : UIBase
{
    [SerializeField]
    Unit.UnitStringUI stringUIs;
    [SerializeField]
    Unit.UnitCardUI uiCard;
    [SerializeField]
    UILabel label_Title;

    [SerializeField]
    UILabel label_StatName;
    [SerializeField]
    UILabel label_StatValue;

    public System.Action onClickOk;

    public override void Init() {
        base.Init();

        SetStaticUIs();
    }

    public override void Clear() {
        base.Clear();
    }

    void SetStaticUIs() {
        Unit.UnitStringUI.Set(stringUIs, 0, 930485);
        Unit.UnitStringUI.Set(stringUIs, 1, 930212);
    }

    public void Apply(PlayerBase pBase, PlayerDetailStat stat) {
        // A null player hides the panel and leaves whatever it showed before untouched.
        if (null == pBase) {
            SetActive(false);

            return;
        }

        if (null != uiCard) {
            uiCard.Apply(pBase, true);
        }

        UIUtil.SetText(label_Title, 930485);

        UIUtil.SetText(label_StatName, Manage.Utility.GetStatName(stat));
        UIUtil.SetText(label_StatValue, Manage.Utility.GetMoneyText(pBase.GetStat(stat)));
    }

    public void OnClickOk() {
        if (null != onClickOk) {
            onClickOk();
        }
    }
}
