/*
 * Step follows the automatic league run from Entry through round and match checks to results,
 * NextRound and Recharter; IControl is the UI side, given play and max counts as the run goes.
 */
namespace League.Auto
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
        Recharter,
    }

    public interface IControl
    {
        void OnActiveUI(int playCount, int maxCount, System.Action onBreak);
        void OnRefreshUI(int playCount, int maxCount);
        void OnBreakUI();
        void OnLOG(Step step, string logInfo);
    }
}
