/*
 * Mastery dashboard page with two mastery panels, myClub and challenge. After the base setup, Init
 * and Apply pass through to whichever panels are assigned.
 */
using UnityEngine;

public class DashBoardMasteryGroupUI : DashBoardContentUI
{
    [SerializeField] private UserInfoMasteryUI myClub = null;
    [SerializeField] private UserInfoMasteryUI challenge = null;

    public override void Init()
    {
        base.Init();

        if (null != myClub)
        {
            myClub.Init();
        }

        if (null != challenge)
        {
            challenge.Init();
        }
    }

    public override void Apply()
    {
        if (null != myClub)
        {
            myClub.Apply();
        }

        if (null != challenge)
        {
            challenge.Apply();
        }
    }
}
