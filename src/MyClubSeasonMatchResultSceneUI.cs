/*
 * Declares a UIManager subclass that has only an empty public constructor and adds no fields or
 * behaviour.
 */
using MyClub;
using LeagueSeason;
using UnityEngine;

public class MyClubSeasonMatchResultSceneUI : UIManager
{
    public MyClubSeasonMatchResultSceneUI()
    {

    }
    //---------------------------------------------------------------------------
    //--- EOF
    //---------------------------------------------------------------------------
}
