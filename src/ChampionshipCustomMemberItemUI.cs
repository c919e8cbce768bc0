/*
 * Adds an empty-slot state and an alternating background to the member row. Apply shows
 * go_MainGroup only when a user is present, so a null slot stays in place but blank.
 */
using UnityEngine;
using UnityEngine.UI;
using Lorrotix.UI;

public class ChampionshipCustomMemberItemUI : ChampionshipCustomMemberBaseUI
{
    #region Default

    [SerializeField]
    UISprite            image_BG;
    [SerializeField]
    GameObject          go_MainGroup;

    #endregion Default

    #region Properties

    public bool isNull => null == user ? true : false;

    #endregion Properties

    #region Public Ftn.

    /// <summary>
    /// Hides the base Apply with new, so a call through a ChampionshipCustomMemberBaseUI reference
    /// skips the go_MainGroup toggle.
    /// </summary>
    public new void Apply (Championship.User user)
    {
        base.Apply(user);

        UIUtil.SetActive(go_MainGroup, null == user ? false : true);
    }

    #region Set

    public void SetBackground (bool bOdd)
    {
        if (null == image_BG)
            return;

        // Odd rows get ColorA, even rows ColorB.
        ColorUnit.State state = bOdd ? ColorUnit.State.ColorA : ColorUnit.State.ColorB;
        image_BG.SetColorOption(state);
    }

    #endregion Set

    public void Refresh ()
    {
    }

    #endregion Public Ftn.
}
