/*
 * Steps of the automatic club run, numbered like the league version up to NextRound 8 but without
 * Recharter, and the IControl UI callbacks given play and max counts.
 */
namespace MyClub.Auto
{
    public enum Step
    {
        None = 0,
        Entry,

        RoundCheck,
        MatchCheck,
        MatchStart,
        MatchDoing,

        MatchResult,
        MatchResultEx,
        NextRound,
    }

    public interface IControl
    {
        void OnActiveUI(int playCount, int maxCount, System.Action onBreak);
        void OnRefreshUI(int playCount, int maxCount);
        void OnBreakUI();
        void OnLOG(Step step, string logInfo);
    }
}
