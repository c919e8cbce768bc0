/*
 * Shows a window that tracks how many season matches have been auto-played and lets the player
 * stop the run. Active opens the window and passes the caller's AutoPlayInfo to Apply. Apply keeps
 * that info and fills in the description, the current/maximum count text and a slider. GetSetInfo
 * later reads the kept instance back, and OnClickBreak calls the break callback it carries. Close
 * only hides the window.
 */
using UnityEngine;
using UnityEngine.UI;
using Manage;

/// <summary>
/// 시즌 모드 다음 경기 까지 진행 명령 실행 창
/// </summary>
public class MyClubSeasonAutoPlayUI : UIBase
{
    #region PROPERTY
    [SerializeField]
    private Text                    text_Count              = null;
    [SerializeField]
    private Text                    text_Desc               = null;
    [SerializeField]
    private Slider                  slider_Count            = null;
    private MyClub.AutoPlayInfo autoInfo = null;
    
    #endregion

    #region FUNCTION

    public static MyClub.AutoPlayInfo GetSetInfo()
    {
        MyClub.AutoPlayInfo info = null;
        var ui = MainUI.GetUI<MyClubSeasonAutoPlayUI>(UI.MyClubSeasonAutoPlayUI);
        if(null != ui)
        {
            info = ui.autoInfo;
        }
        // If the window is not open or Apply has not run, a fresh zeroed info is returned instead,
        // so callers always get an instance.
        return info == null ? new MyClub.AutoPlayInfo() : info;
    }

    /// <summary>
    /// UI Active
    /// </summary>
    /// <param name="_info"> Command 에 정보</param>
    /// <returns></returns>
    public static MyClubSeasonAutoPlayUI Active(MyClub.AutoPlayInfo _info)
    {
        // A null info returns null before the window is opened.
        if(_info == null)
        {
            return null;
        }
        MyClubSeasonAutoPlayUI ui = MainUI.ActiveUI<MyClubSeasonAutoPlayUI>(UI.MyClubSeasonAutoPlayUI
              , new UIResc("MyClub", "Contents/MyClubSeason/SeasonMatch", "MyClubSeasonAutoPlayUI")
              , 950, true, true);
        if (null != ui)
        {
            ui.Apply(_info);
        }
        return ui;
    }
    /// <summary>
    /// CloseEvent UI 를 숨기는 함수
    /// </summary>
    public static void Close()
    {
        var ui = MainUI.GetUI<MyClubSeasonAutoPlayUI>(UI.MyClubSeasonAutoPlayUI);
        if (null != ui)
        {
            ui.OnClose();
        }
    }
    public override bool Shuts()
    {
        return true;
    }
    private void Apply(MyClub.AutoPlayInfo _info)
    {
        if(_info == null)
        {
            return;
        }
        this.autoInfo = _info;

        UIUtil.SetText(text_Desc, 932113);
        UIUtil.SetText(text_Count, 932114, _info.curPlayCount, _info.maxPlayCount);
        // The slider runs from 0 to maxPlayCount; with 3 of 10 played it sits at 3 on that range.
        UIUtil.SetSlider(slider_Count, _info.curPlayCount, 0, _info.maxPlayCount);
    }
    private void OnClose()
    {
        SetActive(false);
    }
    public void OnClickBreak()
    {
        AppSound.PlayUISound(UIEffectSound.Cancel, true);
        // Only Apply sets autoInfo, so this handler expects the window to have been opened through
        // Active.
        if(null != this.autoInfo.onBreakAction)
        {
            this.autoInfo.onBreakAction();
        }
    }
    #endregion
}

namespace MyClub
{
    public class AutoPlayInfo
    {
        public int curPlayCount = 0;
        public int maxPlayCount = 0;
        public System.Action onBreakAction = null;
    }
}
