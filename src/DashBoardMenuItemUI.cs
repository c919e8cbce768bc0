/*
 * Menu entry for a dashboard section with a collapsible group of bookmarks. Init numbers each
 * child bookmark by its position and routes its clicks to onBookMark. OnClickContent reports this
 * entry's order through onContent, and SetCurrentBookMark highlights one bookmark.
 */
using UnityEngine;
using UnityEngine.UI;
using Lorrotix.UI;

public class DashBoardMenuItemUI : UIBase
{
    [SerializeField] private Unit.UnitStringUI stringUI = null;
    [SerializeField] private UILabel label_ExtendState = null;
    [SerializeField] private ColorSetter colorSetter = null;

    [SerializeField] private GameObject secondMenuRoot = null;

    private DashBoardBookMarkItemUI[] bookMarks = null;

    public int order;
    public System.Action<DashBoardMenuItemUI> onClick = null;
    public System.Action<int> onContent = null;
    public System.Action<int> onBookMark = null;

    public override void Init()
    {
        base.Init();

        if (null != stringUI)
        {
            stringUI.Init();
        }

        // Passing true includes inactive children, so bookmarks under a hidden second menu are
        // still found; each bookmark's index becomes its order.
        bookMarks = GetComponentsInChildren<DashBoardBookMarkItemUI>(true);
        if (null != bookMarks)
        {
            for (int i = 0; i < bookMarks.Length; ++i)
            {
                bookMarks[i].order = i;
                bookMarks[i].onClickBookMark = OnClickBookMark;
            }
        }
    }

    public void SetActiveSecondMenuGroup(bool active)
    {
        UIUtil.SetActive(secondMenuRoot, active);

        // The label shows - while the group is open and + while it is closed.
        UIUtil.SetText(label_ExtendState, (true == active) ? "-" : "+");

        if (null != colorSetter)
        {
            colorSetter.SetColor((true == active) ? ColorSetter.State.Extend : ColorSetter.State.SubMenu);
        }
    }

    public void SetCurrentBookMark(int page)
    {
        if (null != bookMarks)
        {
            for (int i = 0; i < bookMarks.Length; ++i)
            {
                if (null != bookMarks[i])
                {
                    // Only the bookmark whose index equals page is marked current; a page outside
                    // the range unmarks all of them.
                    bookMarks[i].SetCurrentBookMark((i == page) ? true : false);
                }
            }
        }
    }

    public void OnClickContent()
    {
        if (null != onContent)
        {
            onContent(order);
        }
    }

    public void OnClickBookMark(int ID)
    {
        if (null != onBookMark)
        {
            onBookMark(ID);
        }
    }
}
