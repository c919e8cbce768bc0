/*
 * Fills the upgrade result panel for a player with the card, the class name, the overall value and
 * six stat rows. Apply hides the panel for a null player, and otherwise runs SetCard and then
 * SetStats. Pitchers and other players get different stats in rows 0 to 3, while rows 4 and 5 hold
 * defense and throw for both. Each row is a serializable StatUI pair of name and value labels set
 * in the inspector.
 */
using UnityEngine;
using Lorrotix.UI;

public class PlayerUpgradeResultUI : UIBase
{
    [SerializeField]
    Unit.UnitStringUI stringUIs;
    [SerializeField]
    Unit.UnitCardUI uiCard;

    [SerializeField]
    UILabel label_ClassName;
    [SerializeField]
    UILabel label_Overall;
    [SerializeField]
    StatUI[] uiStats;
    
    public System.Action onClickOk;

    public override void Init() {
        base.Init();

        SetStaticUIs();
    }

    public override void Clear() {
        base.Clear();
    }

    void SetStaticUIs() {
        Unit.UnitStringUI.Set(stringUIs, 0, 930486);
        Unit.UnitStringUI.Set(stringUIs, 1, 930489);
        Unit.UnitStringUI.Set(stringUIs, 2, 930212);
    }

    public void Apply(PlayerBase pBase) {
        if (null == pBase) {
            SetActive(false);

            return;
        }
        
        SetCard(pBase);
        SetStats(pBase);
    }

    void SetCard(PlayerBase pBase) { 
        if (null != uiCard) {
            uiCard.Apply(pBase, true);
        }

        var classData = PlayerDefineClassTBL.GetData(
                pBase.cardClassTID);

        // When the class id has no table row, the class label keeps its earlier text, but the card
        // has already been applied.
        if (null == classData) { return; }

        UIUtil.SetText(label_ClassName,
                      classData.name);
    }

    void SetStats(PlayerBase pBase) {
        UIUtil.SetText(label_Overall,
                Manage.Utility.GetMoneyText(pBase.overall));

        // Rows 0 to 3 are chosen by role. For example, a pitcher shows control, ball power,
        // stamina and mental, and a batter shows contact, power, batting eye and running sense.
        if (pBase.isPitcher) {
            SetStatUI(0, pBase, PlayerStat.P_Control);
            SetStatUI(1, pBase, PlayerStat.P_BallPower);
            SetStatUI(2, pBase, PlayerStat.P_Stamina);
            SetStatUI(3, pBase, PlayerStat.P_Mental);
            SetStatUI(4, pBase, PlayerStat.D_Defense);
            SetStatUI(5, pBase, PlayerStat.D_Throw);
        } else {
            SetStatUI(0, pBase, PlayerStat.B_Contact);
            SetStatUI(1, pBase, PlayerStat.B_Power);
            SetStatUI(2, pBase, PlayerStat.B_BattingEye);
            SetStatUI(3, pBase, PlayerStat.R_Sense);
            SetStatUI(4, pBase, PlayerStat.D_Defense);
            SetStatUI(5, pBase, PlayerStat.D_Throw);
        }
    }

    void SetStatUI(int index, PlayerBase pBase, PlayerStat stat) {
        // Indexes outside the configured array are skipped. If only four StatUI rows are set up,
        // rows 4 and 5 are dropped without error.
        if (uiStats.Length <= index || index < 0) { return; }

        uiStats[index].Apply(stat, pBase.GetStat(stat));
    }

    public void OnClickOk() {
        if (null != onClickOk) {
            onClickOk();
        }
    }

    [System.Serializable]
    public class StatUI
    {
        public UILabel label_StatName;
        public UILabel label_StatValue;

        /// <summary>
        /// The value is formatted with the same GetMoneyText helper used for the overall label.
        /// </summary>
        public void Apply(PlayerStat stat, int value) {
            UIUtil.SetText(label_StatName, Manage.Utility.GetStatName(stat));
            UIUtil.SetText(label_StatValue, Manage.Utility.GetMoneyText(value));
        }
    }
}
