/*
 * Groups the dashboard's content panels so that one is visible at a time, and forwards page
 * commands to whichever panel ChangeContent last made current. Init collects the child panels,
 * initializes them and routes their center-on events out through onCenterOn. Until ChangeContent
 * picks a panel, page calls do nothing and the page count reads 0.
 */
using UnityEngine;
using UnityEngine.UI;

public class DashBoardContentGroupUI : UIBase
{
    [SerializeField]
    private DashBoardContentUI[] contents = null;
   
    public int currentContentPageCount
    {
        get
        {
            return (null != this.currentContents) ? this.currentContents.pageCount : 0;
        }
    }

    private DashBoardContentUI currentContents = null;

    public System.Action<int> onCenterOn;
    public override void Init()
    {
        base.Init();
        // Searches inactive children too, so hidden panels are found; the result replaces whatever
        // the inspector assigned.
        contents = GetComponentsInChildren<DashBoardContentUI>(true);
        if (null != contents)
        {
            foreach (DashBoardContentUI content in contents)
            {
                content.Init();
                content.onCenterOn = OnCenterOn;
            }
        }
    }

    public void ResetPage()
    {
        if (null != this.currentContents)
        {
            this.currentContents.ResetPage();
        }
    }

    public void ChangePage(int page)
    {
        if (null != this.currentContents)
        {
            this.currentContents.ChangePage(page);
        }
    }

    public void ChangeContent(int content)
    {
        if (null != contents)
        {
            // An index outside the array hides every panel and keeps the previous current panel.
            for (int i = 0; i < contents.Length; i++)
            {
                UIUtil.SetActive(contents[i], content == i);
                if (content == i)
                {
                    this.currentContents = contents[i];
                    this.currentContents.Apply();
                }
            }
        }
    }

    private void OnCenterOn(int page)
    {
        if (null != onCenterOn)
        {
            onCenterOn(page);
        }
    }
}
