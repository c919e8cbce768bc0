/*
 * Fills one row of the match-result account experience list with a reward-type label, a formatted
 * amount and a background colour chosen by the caller's odd flag.
 */
using UnityEngine;
using Lorrotix.UI;
using Unit;

public class MatchResultAccountExpItemUI : UIBase
{
    [SerializeField]
    UISprite sprite_BG;
    [SerializeField]
    UILabel label_AddPath;
    [SerializeField]
    UILabel label_AddValue;

    public void Apply(Match.GameReward.Type type, long value, bool bOdd)
    {
        UIUtil.SetText(label_AddPath, GetPathName(type));
        UIUtil.SetText(label_AddValue, 991246, value);

        if (null != sprite_BG)
        {
            // An odd row gets Custom0 and an even row gets Custom1, so the caller must pass
            // alternating flags to get striped rows.
            sprite_BG.SetColorOption(bOdd == true ? ColorUnit.State.Custom0 : ColorUnit.State.Custom1);
        }
    }

    string GetPathName(Match.GameReward.Type type)
    {
        // Only EXP_Result has a label; any other type returns an empty string, which blanks the
        // path label instead of leaving old text.
        if (type == Match.GameReward.Type.EXP_Result)
        {
            return Manage.Utility.GetString(991247);
        }
        return string.Empty;
    }
}
