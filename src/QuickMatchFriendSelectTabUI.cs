/*
 * Base class for the friend select box tabs. mainTabType is set in the inspector and tells which
 * tab this is, Apply stores the shared SetInfo, and Refresh is an empty hook for subclasses to
 * override.
 */
using UnityEngine;

public class QuickMatchFriendSelectTabUI : UIBase
{
    [SerializeField] protected QuickMatchFriendSelectBox.MainTab mainTabType = QuickMatchFriendSelectBox.MainTab.Friend;
    
    protected QuickMatchFriendSelectBox.SetInfo setInfo { get; set; }

    public QuickMatchFriendSelectBox.MainTab mainTab
    {
        get { return mainTabType; }
    }    

    public virtual void Apply(QuickMatchFriendSelectBox.SetInfo setInfo)
    {
        this.setInfo = setInfo;
    }

    public virtual void Refresh()
    {

    }
}
