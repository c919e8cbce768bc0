using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

/// <summary>
/// ユーザー情報グループViewのController
/// </summary>
public class UserInfoGroupUI : Unit.UnitLoopScrollItem
{
    /// <summary>
    /// レベルテキスト
    /// </summary>
    [SerializeField] Text text_Level;
    /// <summary>
    /// ユーザー名テキスト
    /// </summary>
    [SerializeField] Text text_Name;
    /// <summary>
    /// 経験値テキスト
    /// </summary>
    [SerializeField] Text text_Exp;

    /// <summary>
    /// Null until the first Apply; afterwards it holds the record last shown.
    /// </summary>
    SetInfo setInfo;
    
    /// <summary>
    /// セットビューする
    /// </summary>
    /// <param name="setInfo"></param>
    public void Apply(SetInfo setInfo)
    {
        // The row index goes to base.Apply before the record is stored and the texts are set.
        base.Apply(setInfo.index);
        // Below, currExp and maxExp go in that order as the two arguments of format 929075; both
        // are long.
        this.setInfo = setInfo;

        // レベル
        UIUtil.SetText(text_Level, setInfo.accountLevel.ToString());

        // 名前
        UIUtil.SetText(text_Name, setInfo.accountName);
        
        // 経験値
        UIUtil.SetText(text_Exp, Manage.Utility.GetStringFormat(929075, setInfo.currExp, setInfo.maxExp));
    }

    /// <summary>
    /// 情報クラス
    /// </summary>
    public class SetInfo
    {
        /// <summary>
        /// インデックス
        /// </summary>
        public int index;

        /// <summary>
        /// アカウントレベル
        /// </summary>
        public int accountLevel;

        /// <summary>
        /// アカウント名
        /// </summary>
        public string accountName;

        /// <summary>
        /// 経験値
        /// </summary>
        public long currExp;

        /// <summary>
        /// 経験値
        /// </summary>
        public long maxExp;
    }
}
