/*
 * Tab bar for the quick-match sub scenes plus three extra buttons. Each public OnClick method is a
 * button target that forwards to the matching action if one is set, and Apply disables the tab of
 * the current scene.
 */
using UnityEngine;
using Lorrotix.UI;
using UnityEngine.UI;

public class QuickMatchSubTabUI : UIBase
{
    [SerializeField]
    private UIButton[] button_SubScenes;
    [SerializeField]
    private Unit.UnitStringUI stringUIs;

    public System.Action<QuickMatchSubSceneX.Type> onClickSubScene;
    public System.Action onClickMatchRecord;
    public System.Action onClickStatistic;
    public System.Action onClickUniform;

    public override void Init()
    {
        base.Init();
        SetStaticUIs();
    }

    public void Apply(QuickMatchSubSceneX.Type curScene)
    {
        // Button index i stands for the sub-scene whose enum value is i + 1, so the array follows
        // the enum order starting at value 1. Example: a curScene with value 2 disables
        // button_SubScenes[1] and enables the rest.
        for (int i = 0; i < this.button_SubScenes.Length; i++)
        {
            UIUtil.SetButtonEnabled(this.button_SubScenes[i], (i + 1) != (int)curScene);
        }
    }

    private void SetStaticUIs()
    {
        Unit.UnitStringUI.Set(stringUIs, 0, 929083);
        Unit.UnitStringUI.Set(stringUIs, 1, 929084);
        Unit.UnitStringUI.Set(stringUIs, 2, 929085);
        Unit.UnitStringUI.Set(stringUIs, 3, 920021);
        Unit.UnitStringUI.Set(stringUIs, 4, 934004);
        Unit.UnitStringUI.Set(stringUIs, 5, 920066);
    }

    #region button callbacks
    public void OnClickVsCom()
    {
        OnClickSubScene(QuickMatchSubSceneX.Type.vsCom);
    }

    public void OnClickVsUser()
    {
        OnClickSubScene(QuickMatchSubSceneX.Type.vsUser);
    }

    public void OnClickVsFriend()
    {
        OnClickSubScene(QuickMatchSubSceneX.Type.vsFriend);
    }

    /// <summary>
    /// Shared by the three tab handlers; nothing happens when no listener is set.
    /// </summary>
    private void OnClickSubScene(QuickMatchSubSceneX.Type type)
    {
        if (this.onClickSubScene != null)
        {
            this.onClickSubScene(type);
        }
    }

    public void OnClickMatchRecord()
    {
        if(this.onClickMatchRecord != null)
        {
            this.onClickMatchRecord();
        }
    }

    public void OnClickStatistic()
    {
        if(this.onClickStatistic != null)
        {
            this.onClickStatistic();
        }
    }

    public void OnClickUniform()
    {
        if(this.onClickUniform != null)
        {
            this.onClickUniform();
        }
    }
    #endregion
}
