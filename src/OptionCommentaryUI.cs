/*
 * Builds the caster choice dropdown of the options screen. Apply must run first: it closes the
 * list, fills the caster and explanation labels from Utility.GetStringFormat lookups and rebuilds
 * the sub rows under go_Sub. SetActiveSub and OnClickOpen then index those rows without a null
 * check. OnClickOpen toggles the rows and tells onUpdateScroll where the list ends.
 */
using System;
using Lorrotix.UI;
using Manage;
using UnityEngine;
using UnityEngine.PostProcessing;
using UnityEngine.UI;
using Utility = Manage.Utility;

/// <summary>
/// 옵션창 캐스터 선택 창
/// </summary>
public class OptionCommentaryUI : UIBase
{
    #region Inspector

    [SerializeField] private UISprite sprite_Caster;
    [SerializeField] private UISprite sprite_Explain;
    [SerializeField] private UILabel label_Caster;
    [SerializeField] private UILabel label_Explain;
    [SerializeField] private UIButton button_Open;
    [SerializeField] private GameObject go_Sub;
    [SerializeField] private OptionCommentarySubUI prefab;
    
    
    #endregion

    #region Variables
    private bool isOpen;
    private OptionCommentarySubUI[] lstUIs = null;
    
    #endregion

    #region Public Events
    
    public Action<Vector2,float> onUpdateScroll;
    #endregion

    #region Calculation

    public void Apply(bool isAction)
    {
        isOpen = false;
        UIUtil.SetText(label_Caster, $"{Utility.GetStringFormat(909055, "한명재")}");
        UIUtil.SetText(label_Explain, $"{Utility.GetStringFormat(909056, "허구연")}");
        SetSubUIs(isAction);
    }

    private void SetSubUIs(bool isAction)
    {
        // Rows from an earlier Apply are destroyed before new ones fill the same slots, so
        // repeated calls keep one live row per slot.
        if (lstUIs != null)
        {
            for (int i = 0; i < lstUIs.Length; i++)
            {
                Destroy(lstUIs[i].gameObject);
            }
        }

        if (lstUIs == null)
        {
            lstUIs = new OptionCommentarySubUI[1];
        }
        
        for (int i = 0; i < lstUIs.Length; i++)
        {
            lstUIs[i] = MakeUI<OptionCommentarySubUI>(go_Sub, new UIResc(1016), true, false);
            if (null != lstUIs[i])
            {
                // With isAction false the row shows only the first looked-up string; with true it
                // shows both joined by " / ".
                lstUIs[i].Apply(i, !isAction?$"{Utility.GetStringFormat(909055, "한명재")}":$"{Utility.GetStringFormat(909055, "한명재")} / {Utility.GetStringFormat(909056, "허구연")}", true);
                // Rows start hidden to match isOpen being false.
                UIUtil.SetActive(lstUIs[i], false);
            }
        }
        
    }

    private void SetButton()
    {
        UIUtil.SetButtonEnabled(button_Open, !isOpen);
    }

    public void SetActiveSub(bool isOpen)
    {
        this.isOpen = isOpen;
        for (int i = 0; i < lstUIs.Length; i++)
        {
            lstUIs[i].SetActive(isOpen);
        }
    }
    #endregion

    #region Callbacks

    public void OnClickOpen()
    {
        isOpen = !isOpen;
        SetActiveSub(isOpen);
        if (onUpdateScroll != null)
        {
            // The reported y lies below this panel and all its rows: y -100, panel height 60 and
            // one row of height 40 give -200. The float grows by 0.07 per row.
            onUpdateScroll(new Vector2(rectTransform.anchoredPosition.x, rectTransform.anchoredPosition.y - rectTransform.sizeDelta.y - (lstUIs.Length * lstUIs[0].rectTransform.sizeDelta.y)), lstUIs.Length * 0.07f);
        }
    }

    #endregion
}
