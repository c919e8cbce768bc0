using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One block of a bracket column: shows a run of matches of one round, each as the two seeds'
/// names with the winner marked once the match is over.
/// </summary>
public class ChampionshipCustomScheduleRoundUI : UIBase
{
    [SerializeField]
    private Text[]          text_TopNames;
    [SerializeField]
    private Text[]          text_BotNames;
    [SerializeField]
    private GameObject[]    go_TopWins;
    [SerializeField]
    private GameObject[]    go_BotWins;

    private ChampionshipManager champMgr { get { return Singleton<ChampionshipManager>.Inst; } }

    /// <summary>
    /// Fills the slots with the matches from startIndex on, at most count of them; the slots left over are blank.
    /// </summary>
    public void Apply(Championship.Round round, int startIndex, int count)
    {
        for (int i = 0; i < text_TopNames.Length; ++i)
        {
            Championship.RoundMatch match = (null != round && i < count) ? round.Get(startIndex + i) : null;
            ApplyMatch(i, match);
        }
    }

    public void ApplyEmpty()
    {
        for (int i = 0; i < text_TopNames.Length; ++i)
            ApplyMatch(i, null);
    }

    private void ApplyMatch(int index, Championship.RoundMatch match)
    {
        Championship.User topUser = (null == match) ? null : champMgr.memberList.FindBySeedNo(match.topSeedNo);
        Championship.User botUser = (null == match) ? null : champMgr.memberList.FindBySeedNo(match.botSeedNo);

        UIUtil.SetText(GetItem(text_TopNames, index), (null == topUser) ? string.Empty : topUser.accountName);
        UIUtil.SetText(GetItem(text_BotNames, index), (null == botUser) ? string.Empty : botUser.accountName);

        bool isEnd = (null != match && match.isMatchEnd);
        UIUtil.SetActive(GetItem(go_TopWins, index), isEnd && match.winSeedNo == match.topSeedNo);
        UIUtil.SetActive(GetItem(go_BotWins, index), isEnd && match.winSeedNo == match.botSeedNo);
    }

    private static T GetItem<T>(T[] items, int index) where T : class
    {
        return (null == items || index >= items.Length) ? null : items[index];
    }
}
