/*
 * Friend picker popup: toggling a friend copies that item's userID into userID, and the request
 * button raises onClickRequest so a listener can read it.
 */
using System;
using System.Linq;
using UnityEngine;
using Unit;

public class QuickMatchFriendSelectUI : UIBase
{
    [SerializeField]
    private UnitStringUI stringUIs;
    [SerializeField]
    private PopupFrameUI popupFrameUI;
    [SerializeField]
    private UnityEngine.UI.ToggleGroup toggleGroup;
    [SerializeField]
    private UnityEngine.UI.ScrollRect scroll;
    [SerializeField]
    private QuickMatchFriendItemUI go_Item;

    [HideInInspector]
    public int userID;

    public Action onClickRequest;
    private QuickMatchManager quickMatchMgr { get { return Singleton<QuickMatchManager>.Inst; } }

    public override void Init()
    {
        // The popup frame and string slots 0 and 1 are set up before base.Init runs.
        popupFrameUI.Init();
        UnitStringUI.Set(stringUIs, 0, 920051);
        UnitStringUI.Set(stringUIs, 1, 920050);

        base.Init();
    }

    public override void Clear()
    {
        base.Clear();
    }

    public void OnToggleFriend()
    {
        // Only the first active toggle counts; with none active, userID keeps its last value.
        var toggle = toggleGroup.ActiveToggles().FirstOrDefault();

        if (toggle == null)
            return;

        // Each toggle in the group must carry a QuickMatchFriendItemUI, or GetComponent returns
        // null here.
        userID = toggle.GetComponent<QuickMatchFriendItemUI>().userID;
    }

    public void OnClickRequest()
    {
        onClickRequest?.Invoke();
    }

    public void OnClickCancel()
    {
        SetActive(false);
    }
}
