/*
 * Fills the final's panel from round match 0: both finalists' names, then, once the match has
 * ended, the score and the winner. Names are looked up by seed number in the championship
 * manager's member list, and an unknown seed shows an empty name.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The final of the bracket: both finalists, the score once played and the champion's name.
/// </summary>
public class ChampionshipCustomScheduleFinalUI : UIBase
{
    [SerializeField]
    private Text        text_TopName;
    [SerializeField]
    private Text        text_BotName;
    [SerializeField]
    private Text        text_Score;
    [SerializeField]
    private Text        text_Winner;
    [SerializeField]
    private GameObject  go_WinnerGroup;

    private ChampionshipManager champMgr { get { return Singleton<ChampionshipManager>.Inst; } }

    public void Apply(Championship.Round round)
    {
        // A final has a single match; a null round or missing match leaves both names empty and
        // the winner group hidden.
        Championship.RoundMatch match = (null == round) ? null : round.Get(0);

        Championship.User topUser = (null == match) ? null : champMgr.memberList.FindBySeedNo(match.topSeedNo);
        Championship.User botUser = (null == match) ? null : champMgr.memberList.FindBySeedNo(match.botSeedNo);

        UIUtil.SetText(text_TopName, (null == topUser) ? string.Empty : topUser.accountName);
        UIUtil.SetText(text_BotName, (null == botUser) ? string.Empty : botUser.accountName);

        // Before the match ends only the names show: the winner group hides and the score is
        // cleared.
        bool isEnd = (null != match && match.isMatchEnd);
        UIUtil.SetActive(go_WinnerGroup, isEnd);
        if (false == isEnd)
        {
            UIUtil.SetText(text_Score, string.Empty);
            return;
        }

        UIUtil.SetText(text_Score, string.Format("{0} : {1}", match.topScore, match.botScore));

        Championship.User winner = champMgr.memberList.FindBySeedNo(match.winSeedNo);
        UIUtil.SetText(text_Winner, (null == winner) ? string.Empty : winner.accountName);
    }
}
