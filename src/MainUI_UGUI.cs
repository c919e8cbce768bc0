/*
 * Builds and owns the persistent root UI object and exposes static helpers over it. Initialize
 * loads the root prefab, makes sure a UIManager, DepthManager and EventSystem exist on it, sizes
 * the manager's slot table and keeps the object across scene loads. SettingUI then creates the
 * shared overlays at fixed depth layers, and the remaining methods activate, find, hide or remove
 * UIs through UIManager.uiMainMgr, using the UI enum value as the slot index. Several helpers
 * dereference uiMainMgr or depthMgr without a null check, so Initialize must have succeeded before
 * they are called.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public static partial class MainUI
{
    public static DepthManager depthMgr = null;
    public static EventSystem eventSystem = null;
    static GameObject[] layer = null;

    //-------------------------------------------------------------------------------------------------------
    // 초기화
    public static bool Initialize()
    {
        // 메인 UI 매니저 초기화
        UIResc resc_main = new UIResc("Common", "MainUI_UGUI_dev");

        // A null result means the prefab could not be instantiated, so setup stops before any
        // static reference is assigned.
        GameObject g_main_ui = UIManager.MakeOBJ(resc_main);
        if (null == g_main_ui)
        {
            Debug.LogError("[UI] MainUI_UGUI object load failed!");
            return false;
        }
    
        // A UIManager anywhere in the prefab hierarchy is reused; only when none exists is one
        // added to the root object.
        UIManager main_ui_mgr = g_main_ui.GetComponentInChildren<UIManager>();
        if (null == main_ui_mgr)
        {
            main_ui_mgr = g_main_ui.AddComponent<UIManager>();
        }

        if (null == main_ui_mgr)
        {
            Debug.LogError("[UI] MainUI_UGUI's UIManager load failed!");
            return false;
        }
        
        // The static reference is set here, before the later steps, and other methods test it
        // against null to decide whether setup has run.
        UIManager.uiMainMgr = main_ui_mgr;

        // depth 매니져 추가
        DepthManager depth_mgr = g_main_ui.GetComponentInChildren<DepthManager>();
        if (null == depth_mgr)
        {
            depth_mgr = g_main_ui.AddComponent<DepthManager>();
        }

        if (null == depth_mgr)
        {
            Debug.LogError("[UI] MainUI_UGUI's DepthManager load failed!");
            return false;
        }

        depthMgr = depth_mgr;
        // The DepthManager receives the root object here, and Layer relies on this to return depth
        // parent nodes.
        depthMgr.Initialize(g_main_ui);

        // 풀생성
        Singleton<GameNotiIconUIManager>.Inst.MakePool();

        // When the prefab has no EventSystem, one is added to the root together with a
        // StandaloneInputModule so pointer input is processed; an EventSystem found in the prefab
        // gets no extra module here.
        EventSystem event_sys = g_main_ui.GetComponentInChildren<EventSystem>();
        if (null == event_sys)
        {
            event_sys = g_main_ui.AddComponent<EventSystem>();
            g_main_ui.AddComponent<StandaloneInputModule>();
        }

        if (null == event_sys)
        {
            Debug.LogError("[UI] MainUI_UGUI's EventSystem load failed!");
            return false;
        }

        eventSystem = event_sys;

        // Slots are allocated for every UI enum value below size before Init runs, so later calls
        // can index them by (int)UI.
        UIManager.uiMainMgr.NewBases((int)UI.size);
        UIManager.uiMainMgr.Init();

        // The root survives scene changes, so it is only released through Destroy.
        GameObject.DontDestroyOnLoad(g_main_ui);

        return true;
    }
    //-------------------------------------------------------------------------------------------------------
    // 삭제
    public static void Destroy()
    {
        // Calling Destroy before Initialize, or twice, does nothing.
        if (null == UIManager.uiMainMgr)
        {
            return;
        }

        // These two static handles are cleared here so they do not keep referring to UI objects
        // that are about to be destroyed.
        MessageUI.main = null;
        WaitingUI.main = null;

        // 아이콘 삭제
        Singleton<GameNotiIconUIManager>.Inst.Destroy();

        // Destroying the transform root removes the whole UI hierarchy, including every created UI
        // and the EventSystem.
        GameObject.Destroy(UIManager.uiMainMgr.transform.root.gameObject);

        // 객체 초기화
        UIManager.uiMainMgr = null;
    }
    //-------------------------------------------------------------------------------------------------------
    // 활성화 된 UI 중 특정 타입의 UI 를 인스턴스화한다
    public static void SettingUI()
    {
        // UI 매니저 체크 및 초기화
        if (null == UIManager.uiMainMgr
            || false == UIManager.uiMainMgr.isValid)
        {
            // Setup is rerun when the manager is missing or reports itself invalid; the result of
            // Initialize is not checked.
            Initialize();
        }

        // Applied on every SettingUI call so a changed sensitivity setting reaches the
        // EventSystem.
        UpdateTouchSens();

        // 각 UI 의 로드, 활성화 조건을 가짂다
        // MainTopUI
        MainTopUI.instance = UIManager.uiMainMgr.AddByMake<MainTopUI>(
            910 // depth layer
            , (int)UI.MainTopUI
            , new UIResc("Common", "MainTopUI"));
 
        // 방송 UI
        BroadcastUI.instance = UIManager.uiMainMgr.AddByMake<BroadcastUI>(
              900 // depth layer
            , (int)UI.BroadcastUI
            , new UIResc("Common", "BroadcastUI"));

        // 미션 가이드 UI
        MissionGuideUI.instance = UIManager.uiMainMgr.AddByMake<MissionGuideUI>(
              900 // depth layer
            , (int)UI.MissionGuideUI
            , new UIResc("Common", "MissionGuideUI"));

        // 메세지 박스 UI
        MessageBoxUI.main = UIManager.uiMainMgr.AddByMake<MessageBoxUI>(
              1000 // depth layer
            , (int)UI.MessageBoxUI
            , new UIResc("Common", "BoxUI", "MessageBoxUI"));

        // 메세지 UI
        MessageUI.main = UIManager.uiMainMgr.AddByMake<MessageUI>(
              1000 // depth layer
            , (int)UI.MessageUI_Scr
            , new UIResc("Common", "MessageUI"));

        // 대기 UI
        WaitingUI.main = UIManager.uiMainMgr.AddByMake<WaitingUI>(
              1000 // depth layer
            , (int)UI.WaitingUI
            , new UIResc("Common", "WaitingUI"));

        /* 방해하면서까지 떠야할 놈들은 마지막에 만들어지고 max depth 가되어야 한다 */
        
        // 오래누르기 UI
        LongTouchUI.instance = UIManager.uiMainMgr.AddByMake<LongTouchUI>(
              1100 // depth layer
            , (int)UI.LongTouchUI
            , new UIResc("Common", "LongTouchUI")
            , null, true);

        // 경고 UI
        AlarmBoxUI.instance = UIManager.uiMainMgr.AddByMake<AlarmBoxUI>(
              1100 // depth layer
            , (int)UI.AlarmBoxUI
            , new UIResc("Common", "AlarmBoxUI"));
    }

    // 활성화된 UI 를 불러온다
    public static T ActiveUI<T>(UI type, UIResc resc, int depth = (int)ShowType.Default, bool sceneActive = true, bool newUIRoot = false) where T : UIBase
    {
        if (null == UIManager.uiMainMgr)
        {
            Initialize();
        }

        // The requested depth, the slot index and the resource are passed to the manager, which
        // returns the UI.
        T ui = UIManager.uiMainMgr.Active<T>(depth, (int)type, resc);
        if (null != ui)
        {
            ui.SetActive(sceneActive);
            // The static flag decides whether CleanUIs keeps this UI, so newUIRoot true makes it
            // survive a cleanup.
            ui.SetStatic(newUIRoot);
            // Moving it to the last sibling makes UGUI draw it after its siblings under the same
            // parent, on top of them.
            ui.transform.SetAsLastSibling();
        }
        return ui;
    }

    // 활성화된 UI 를 불러온다
    public static T ActiveUI<T>(UI type) where T : UIBase
    {
        // This overload only shows a UI that already exists in its slot; it never creates one and
        // returns null otherwise.
        T ui = UIManager.uiMainMgr.At<T>((int)type);
        if (null == ui)
        {
            return null;
        }

        ui.SetActive(true);
        return ui;
    }

    // 비활성화 UI
    public static T InactiveUI<T>(UI type) where T : UIBase
    {
        if (null == UIManager.uiMainMgr)
        {
            return null;
        }
        return UIManager.uiMainMgr.Inactive<T>((int)type);
    }

    // UI 를 찾는다
    public static T GetUI<T>(UI type) where T : UIBase
    {
        return UIManager.uiMainMgr.At<T>((int)type);
    }

    // 특정 UI가 활성화 상태인지 확인
    public static bool IsActiveUI(UI type)
    {
        // A UI that was never created counts as inactive.
        UIBase ui = UIManager.uiMainMgr.At((int)type);
        if (null != ui)
        {
            if (true == ui.isActive)
                return true;
        }
        return false;
    }

    // 특정 UI 를  인스턴스에서 제거한다.
    public static void RemoveUI(UI type)
    {
        UIManager.uiMainMgr.Remove((int)type);
    }

    // 모든 UI 를 제거
    public static void CleanUIs()
    {
        if (null == UIManager.uiMainMgr)
        {
            return;
        }

        // UI 삭제
        for (int i = 0; i < (int)UI.size; ++i)
        {
            // Every slot from 0 to UI.size minus one is visited, and empty slots are skipped.
            UIBase ui = UIManager.uiMainMgr.At(i);
            if (null == ui)
            {
                continue;
            }

            // 항상 유지되는 UI는 제거 하지 않음
            if( ui.isStatic )
            {
                continue;
            }

            // Only UIs not marked static are removed, so for example the UIs shown with newUIRoot
            // true stay alive.
            UIManager.uiMainMgr.Remove(i);
        }
    }

    // 모든 UI 를 중지시킬 (활성화 처리하지 않음)
    public static void ShutsUIs()
    {
        if (null == UIManager.uiMainMgr)
        {
            return;
        }
        UIManager.uiMainMgr.ShutsAll();
    }

    // 카메라의 Clear Flag 설정
    public static void ApplyCameraClear(CameraClearFlags flag)
    {
        // Without a UI camera the clear flag is left unchanged.
        if(null != UIManager.uiMainMgr.uiCamera)
        {
            UIManager.uiMainMgr.uiCamera.clearFlags = flag;
        }        
    }

    // Depth 값에 따른 UI 부모노드 얻기
    public static GameObject Layer(int depth)
    {
        // The depth is mapped to its parent object by the DepthManager set up in Initialize.
        return depthMgr.GetDepthObject(depth);
    }

    // UGUI 의 최외각 부모객체인 캔버스 자체를 가져온다
    public static Canvas GetCanvas()
    {
        // Only the manager's own object is searched, not its children.
        return UIManager.uiMainMgr.gameObject.GetComponent<Canvas>();
    }

    // 터치 민감도에 따른 수치 적용
    public static void UpdateTouchSens()
    {
        if (null != eventSystem)
        {
            int touchSens = GameSetting.GetSetting_Int(SettingType.TouchSens);
            // A stored value of zero or less is reset, e.g. a stored 0 becomes 100, is read back,
            // and gives a drag threshold of 100 pixels.
            if (touchSens <= 0)
            {
                // 값 초기화
                GameSetting.UpdateSetting(SettingType.TouchSens, 100);
                touchSens = GameSetting.GetSetting_Int(SettingType.TouchSens);
            }
            // The pointer must move this many pixels before UGUI starts treating the touch as a
            // drag.
            eventSystem.pixelDragThreshold = touchSens;
        }
    }
}
