/*
 * Scroll-list item that shows a title: Apply keeps the given SetInfo and writes its title into the
 * serialized Text.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

//! mypage上の一番上のグループ
public class TitleGroupUI : Unit.UnitLoopScrollItem
{
    /// <summary>
    /// タイトルテキスト
    /// </summary>
    [SerializeField] Text text_Title;

    /// <summary>
    /// The last SetInfo passed to Apply; null until Apply first runs.
    /// </summary>
    SetInfo setInfo;

    //! @name セットビューする
    //@{
    public void Apply(SetInfo setInfo)
    {
        this.setInfo = setInfo;

        // 名前
        UIUtil.SetText(text_Title, setInfo.title);
    }
    //@}

    public class SetInfo
    {
        public int index;
        public string title;
    }
}
