/*
 * Base for a paged dashboard section: Init prepares the string UI and subscribes to the scroll
 * snap's page changes, which OnCenterOn relays through onCenterOn with the page index. Subclasses
 * override Apply to fill in their data.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.UI.Extensions;

public class DashBoardContentUI : UIBase
{
    [SerializeField] protected Unit.UnitStringUI stringUI = null;
    [SerializeField] protected ScrollSnap scrollSnap = null;
    [SerializeField] protected ScrollRect scrollRect = null;

    public System.Action<int> onCenterOn = null;

    /// <summary>
    /// Each direct child of the scroll content counts as one page; the count is 0 if scrollRect or
    /// its content is unassigned.
    /// </summary>
    public int pageCount { get { return (null == scrollRect || null == scrollRect.content) ? 0 : scrollRect.content.transform.childCount; } }

    public override void Init()
    {
        base.Init();

        if (null != stringUI)
        {
            stringUI.Init();
        }

        if (null != scrollSnap)
        {
            scrollSnap.onPageChange += OnCenterOn;
        }
    }

    public virtual void Apply() { }

    public void ResetPage()
    {
        RectTransform contentTransform = scrollRect.content.transform as RectTransform;

        if (null != contentTransform)
        {
            // Sets the content's y to minus half its height and keeps x; for example, a height of
            // 800 gives y -400.
            float halfHeight = contentTransform.rect.height * 0.5f;
            contentTransform.localPosition = new Vector2(contentTransform.localPosition.x, halfHeight * -1.0f);
        }
    }

    public void ChangePage(int page)
    {
        if (null != scrollSnap)
        {
            scrollSnap.ChangePage(page);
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
