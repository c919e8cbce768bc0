/*
 * Shows a waiting panel during versus matchmaking, fills its four labels from numeric text ids,
 * and runs a cancel callback the caller supplies. Open gets the panel from MainUI.ActiveUI, calls
 * Apply and stores the callback; Close looks the panel up and hides it. The cancel button and a
 * shut request both go through OnClickCancel, so the callback runs before the panel hides.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class MyClubVersusMatchWaitingUI : UIBase
{
    [SerializeField]
    private Text text_Name;
    [SerializeField]
    private Text text_Waiting;
    [SerializeField]
    private Text text_Desc;
    [SerializeField]
    private Text text_Cancel;

    /// <summary>
    /// Open replaces this on every call; when it is null, cancelling only plays the sound and hides
    /// the panel.
    /// </summary>
    public Action onClickCancel;

    #region 외부 호출
    public static MyClubVersusMatchWaitingUI Open(Action onClickCancel)
    {
        MyClubVersusMatchWaitingUI ui = MainUI.ActiveUI<MyClubVersusMatchWaitingUI>(UI.MyClubVersusMatchWaitingUI, new UIResc("MyClub", "Contents/MyClubVersus", "MyClubVersusMatchWaitingUI"));

        if (null != ui)
        {
            ui.Apply();
			
			ui.onClickCancel = onClickCancel;
        }

        return ui;
    }

    public static void Close()
    {
        MyClubVersusMatchWaitingUI ui = MainUI.GetUI<MyClubVersusMatchWaitingUI>(UI.MyClubVersusMatchWaitingUI);

        if (null != ui)
        {
            ui.Closed();
        }
    }

    /// <summary>
    /// A shut request takes the cancel path, so the stored callback still runs.
    /// </summary>
    public override bool Shuts()
    {
        // 취소
        OnClickCancel();

        return false;
    }

    public void Apply()
    {
        SetActive(true);

        UIUtil.SetText(text_Name, 930271);
        UIUtil.SetText(text_Waiting, 930272);
		UIUtil.SetText(text_Desc, 930273);
        UIUtil.SetText(text_Cancel, 930308);
    }

    public void Closed()
    {
        SetActive(false);
    }
    #endregion 외부 호출

    #region 버튼 이벤트
    /// <summary>
    /// 버튼 - 취소
    /// </summary>
    public void OnClickCancel()
    {
        AppSound.PlayUISound(UIEffectSound.Cancel);

        if (null != onClickCancel)
			onClickCancel();
        
        Closed();
    }
    #endregion 버튼 이벤트
}
