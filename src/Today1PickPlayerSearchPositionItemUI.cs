/*
 * One position filter button that toggles its own selected state. A caller-supplied check decides
 * whether it may be switched on, while switching it off is always allowed. Each change reports the
 * button's position through onSelect.
 */
using System;
using UnityEngine;

using UnityEngine.UI;

public class Today1PickPlayerSearchPositionItemUI : UIBase
{
    [SerializeField] PlayerPosition role    = PlayerPosition.Catcher;
    [SerializeField] Text        txt_title  = null;
    [SerializeField] Image       img_select = null;

    private Action<PlayerPosition> onSelect = null;
    private delEnableSelect onEnableSelect  = null;
    public  delegate bool delEnableSelect();

    public bool isSelect { get; private set; }

    public PlayerPosition position { get { return this.role; } }

    /// <summary>
    /// Must run before OnClick, which calls onEnableSelect directly.
    /// </summary>
    public void Initialize(delEnableSelect func, Action<PlayerPosition> actSelect)
    {
        onEnableSelect = func;
        onSelect = actSelect;

        isSelect = false;
        UIUtil.SetText(txt_title, Manage.Utility.GetRoleString(role));
    }

    /// <summary>
    /// Reset goes through SetSelect, so it also notifies onSelect.
    /// </summary>
    public void Reset() => SetSelect(false);
    

    public void OnClick()
    {
        // A selected button can always be turned off; an unselected one turns on only if
        // onEnableSelect returns true.
        if (onEnableSelect() || isSelect)
        {
            SetSelect(!this.isSelect);
        }
    }

    public void SetSelect(bool bSel)
    {
        isSelect = bSel;

        UIUtil.SetActive(img_select, isSelect);

        // onSelect fires on every change, on or off and including Reset, and passes only the role,
        // so the listener reads isSelect to tell which.
        if (null != onSelect)
            onSelect(this.role);
    }

}
