/*
 * Fills one list row from a SetInfo, writing the mastery's level, title and formatted effect
 * description into labels and tinting the background by row order; rows without mastery or skill
 * data are hidden.
 */
using UnityEngine;
using Manage;
using Lorrotix.UI;
using UnityEngine.UI;

public class MasteryEffectItemUI : UIBase
{
    [SerializeField]
    private UILabel     text_Level = null;
    [SerializeField]
    private UILabel     text_Title = null;
    [SerializeField]
    private UILabel     text_Desc = null;
    [SerializeField]
    private UISprite    image_Bg = null;
    private SetInfo     setInfo = null;

    public void Apply(SetInfo setInfo)
    {
        this.setInfo = setInfo;
        // The null checks come before any label is set, so a row lacking data is hidden rather
        // than left half filled.
        if (setInfo.masteryBase == null || setInfo.masteryBase.skillData == null)
        {
            SetActive(false);
            return;
        }

        UIUtil.SetText(text_Level, setInfo.masteryBase.levelString);
        UIUtil.SetText(text_Title, setInfo.masteryBase.title);
        UIUtil.SetText(text_Desc, Utility.GetStringFormat(setInfo.masteryBase.skillData.effectDescStringID, setInfo.masteryBase.skillData.effectValuePercentage));
        if (null != image_Bg)
        {
            // Rows alternate colours: order 3 gives color1 and order 4 gives color0.
            image_Bg.SetColorOption(setInfo.order % 2 != 0 ? ColorUnit.State.color1 : ColorUnit.State.color0);
        }
    }

    public class SetInfo
    {
        public int order;
        public Mastery.MasteryBase masteryBase;
    }
}
