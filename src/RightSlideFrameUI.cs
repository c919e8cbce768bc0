/*
 * Wraps a screen's main object in a shared right-slide frame. On Init the frame prefab is loaded
 * and instantiated once, then placed behind this object's other children. The main object is moved
 * under the frame's item root, and both objects are stretched to fill their parents. The frame's
 * events are relayed to this component's own events. Open and Close just forward to the frame, and
 * do nothing if loading failed.
 */
using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// 개별 화면에서 해당 화면을 띄우기 위해 사용되고있는 Right Slide 형식의 화면 처리를 통합화 시키기 위해 만듬
/// </summary>
public class RightSlideFrameUI : UIBase
{
    // 해당 게임 오브젝트를 UISlideFrame의 자식으로 편입시킴.
    public GameObject go_MainObject;

    RightSlideFrameRC frameRC;
    
    public UnityEvent onOpenComplete = new UnityEvent();

    public UnityEvent onCloseComplete = new UnityEvent();

    public UnityEvent onClose = new UnityEvent();

    public override void Init()
    {
        base.Init();

        Load();
    }

    private void Load()
    {
        // Keeps a second frame from being built when Init runs more than once.
        if (null != frameRC)
        {
            return;
        }

        GameObject go = Singleton<AssetManager>.Inst.LoadAssetRes<GameObject>(RESOURCE_TYPE.UI,
            "In_Common",
            "RightSlideFrameRC");
        if(null != go)
        {
            frameRC = GameObject.Instantiate(go).GetComponent<RightSlideFrameRC>();
            // Init must run before the listeners below are hooked, because it creates the frame's
            // event objects.
            frameRC.Init();
            frameRC.transform.SetParent(this.transform);
            // As the first sibling, the frame is drawn before, and so behind, this object's other
            // children.
            frameRC.transform.SetAsFirstSibling();

            if(null != go_MainObject)
            {
                go_MainObject.transform.SetParent(frameRC.go_ItemRoot.transform);

                RectTransform rect = go_MainObject.GetComponent<RectTransform>();
                if(null != rect)
                {
                    rect.localScale = Vector3.one;
                    rect.anchoredPosition = Vector3.zero;
                    // Zero offsets put the rect's edges exactly on its anchors.
                    rect.offsetMin = Vector2.zero;
                    rect.offsetMax = Vector2.zero;
                }
            }

            frameRC.rectTransform.localScale = Vector3.one;
            frameRC.rectTransform.anchoredPosition = Vector3.zero;
            frameRC.rectTransform.offsetMin = Vector2.zero;
            frameRC.rectTransform.offsetMax = Vector2.zero;

            // Listeners are cleared before each one is added, so each relay is registered only
            // once.
            frameRC.onOpenComplete.RemoveAllListeners();
            frameRC.onOpenComplete.AddListener(OnOpenComplete);

            frameRC.onCloseComplete.RemoveAllListeners();
            frameRC.onCloseComplete.AddListener(OnCloseComplete);

            frameRC.onClose.RemoveAllListeners();
            frameRC.onClose.AddListener(OnClickClose);
        }
    }

    public void Open()
    {
        if (null == frameRC)
        {
            return;
        }

        frameRC.Open();
    }

    public void Close()
    {
        if (null == frameRC)
        {
            return;
        }

        frameRC.Close();
    }

    void OnClickClose()
    {
        if(null != onClose)
        {
            onClose.Invoke();
        }
    }

    void OnOpenComplete()
    {
        if(null != onOpenComplete)
        {
            onOpenComplete.Invoke();
        }
    }

    void OnCloseComplete()
    {
        if(null != onCloseComplete)
        {
            onCloseComplete.Invoke();
        }
    }
}
