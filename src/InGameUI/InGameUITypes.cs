/*
 * Announcement and notification kinds for the in-game UI, each with None at 0 as the empty value.
 */
namespace InGameUI
{
    public enum GameAnnounce { None = 0, PitcherStamina, Hold }

    public enum GameNotify
    {
        None = 0,
        Skipable,
        Waiting,
        Inputing,
        MatchReady,
        ChangeAi,
        ChangeView,
        ChangeManual,
        AutoRunning,
        AutoDefense,
        ViewGame,
    }
}
