/*
 * Builds a shared two-button selector prefab inside this UI element once, on Init. It forwards
 * button names and the starting side to that selector and passes its clicks on to whatever is
 * registered on onButtonAction.
 */
using UnityEngine;

public class SelectButtonFrameUI : UIBase
{
    [SerializeField]
    int leftNameID;
    [SerializeField]
    int rightNameID;

    [SerializeField]
    bool isRightStart;

    SelectButtonFrameRC frameRC;
    public SelectButtonFrameRC.OnButtonAction onButtonAction = new SelectButtonFrameRC.OnButtonAction();

    public override void Init()
    {
        base.Init();

        Load();
    }

    void Load()
    {
        // This guard stops a repeated Init from instantiating a second selector.
        if (null != frameRC)
        {
            return;
        }

        GameObject prefab = Singleton<AssetManager>.Inst.LoadAssetRes<GameObject>(RESOURCE_TYPE.UI, "Common", "Base/SelectButtonRC");
        if (null != prefab)
        {
            frameRC = GameObject.Instantiate(prefab).GetComponent<SelectButtonFrameRC>();
            frameRC.transform.SetParent(transform);
            // Placing it as the first sibling draws it beneath this element's other children.
            frameRC.transform.SetAsFirstSibling();
            frameRC.rectTransform.localScale = Vector3.one;
            frameRC.rectTransform.anchoredPosition = Vector3.zero;

            frameRC.Init();
            frameRC.SetStartState(isRightStart);
            // Clicks are routed through OnAction, which passes the flag on unchanged.
            frameRC.onButtonAction.SetListener(OnAction);
        }
    }

    public void Apply(int LName, int RName, bool isRight)
    {
        Apply(Manage.Utility.GetString(LName), Manage.Utility.GetString(RName), isRight);
    }

    public void Apply(string LName, string RName, bool isRight)
    {
        // If the prefab failed to load, or Init has not run, Apply does nothing.
        if (null == frameRC)
        {
            return;
        }

        frameRC.SetButtonName(LName, RName);
        frameRC.SetStartState(isRight);
    }

    private void OnAction(bool bRight)
    {
        if (null != onButtonAction)
        {
            onButtonAction.Invoke(bRight);
        }
    }
}
