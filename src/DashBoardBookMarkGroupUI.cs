/*
 * Drives a dashboard menu built from child DashBoardMenuItemUI components. Init collects them,
 * numbers them by child order and routes their click, content and bookmark events back here.
 * Content and bookmark events go out through the public onContent and onBookMark callbacks. A
 * content event also opens the matching item, which becomes selectedItem, the target of
 * SetCurrentBookMark.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class DashBoardBookMarkGroupUI : UIBase
{

    [SerializeField] private Unit.UnitStringUI stringUI;
    [SerializeField] private ScrollRect scrollRect;

    DashBoardMenuItemUI[] menuItems = null;

    DashBoardMenuItemUI selectedItem;

    public Action<int> onContent;
    public Action<int> onBookMark;



    public override void Init()
    {
        base.Init();

        if (null != stringUI)
            stringUI.Init();

        menuItems = this.gameObject.GetComponentsInChildren<DashBoardMenuItemUI>(true);
        if (null != menuItems)
        {
            for (int i = 0; i < menuItems.Length; i++)
            {
                menuItems[i].Init();
                // order records the item's index in menuItems, the same index that
                // SetCurrentContent and OnContent accept.
                menuItems[i].order = i;
                menuItems[i].onClick = OnClickMenu;
                menuItems[i].onContent = OnContent;
                menuItems[i].onBookMark = OnBookMark;
            }
        }

        AllMenuClose();

        // Selects the first item without opening it; with no items the range check leaves
        // selectedItem null.
        SetCurrentContent(0);
    }

    public void SetCurrentContent(int content)
    {
        if (null != menuItems)
        {
            if (0 <= content && content < menuItems.Length)
            {
                selectedItem = menuItems[content];
            }
        }
    }

    public void SetCurrentBookMark(int page)
    {
        if (null != selectedItem)
            selectedItem.SetCurrentBookMark(page);
    }


    public void AllMenuClose()
    {
        if (null != menuItems)
        {
            foreach (var item in menuItems)
            {
                item.SetActiveSecondMenuGroup(false);
            }
        }

        Canvas.ForceUpdateCanvases();
    }

    public void OnClickMenu(DashBoardMenuItemUI menuUI)
    {
        // Closing every item first keeps at most one second-level group open.
        AllMenuClose();

        menuUI.SetActiveSecondMenuGroup(true);

        if (selectedItem != menuUI)
        {
            selectedItem = menuUI;
        }

        Canvas.ForceUpdateCanvases();

        UIUtil.SetActive(this.gameObject, false);
        UIUtil.SetActive(this.gameObject, true);
    }

    public void OnContent(int content)
    {
        // The external callback runs before the matching item is opened.
        if (null != onContent)
            onContent(content);

        if (null != menuItems)
        {
            if (content < menuItems.Length)
                OnClickMenu(menuItems[content]);
        }

    }

    public void OnBookMark(int page)
    {
        if (null != onBookMark)
            onBookMark(page);

    }

}
