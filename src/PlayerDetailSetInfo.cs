/*
 * Bundles a player card with flags for the detail view; its derived properties read through pBase
 * and yield null club info and a zero uID when pBase is unset.
 */
using Unit;

public class PlayerDetailSetInfo
{
    public PlayerBase pBase;
    public int skillCount;
    public bool isMyPlayer;
    public bool isAbleTraining;
    public bool isAbleUpgrade;

    public PlayerDetailSetInfo()
    {
        isMyPlayer = false;
    }

    public MyClubInfo myClubInfo
    {
        get
        {
            return pBase == null ? null : pBase.myClubInfo;
        }
    }

    public int uID
    {
        get
        {
            return pBase == null ? 0 : pBase.cardUID;
        }
    }

    public void Reset()
    {
        isMyPlayer = false;
    }
}
