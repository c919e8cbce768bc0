/*
 * Renders one row of the match prediction results list. Apply chooses the row background from the
 * parity of the match number. It shows one of three prediction marks: none, hit or miss. It then
 * compares the home and away scores to get a win, lose or draw mark for each team, and passes team
 * ID, score and mark to each TeamInfo. ResultInfo and TeamInfo are serialized child groups of
 * widgets, each switching its own sprites and labels.
 */
using Lorrotix.UI;
using System;
using UnityEngine;

// Live.PrediectResult 리스트 아이템
public class TodayMatchPredictResultItemUI : UIBase
{
    /// <summary>
    /// Prediction-result codes read by ResultInfo.Apply. They are a separate group from the
    /// match-result codes below, even though both groups use the numbers 0 to 2.
    /// </summary>
    public const int NONPREDICT = 0;
    public const int SUCCESS = 1;
    public const int FAILED = 2;

    /// <summary>
    /// Per-team match-result codes passed to TeamInfo.SetMatchResult.
    /// </summary>
    public const int DRAW = 0;
    public const int WIN = 1;
    public const int LOSE = 2;

    [SerializeField] private ColorSetter colorSetter = null;
    [SerializeField] private ResultInfo result = null;
    [SerializeField] private TeamInfo away = null;
    [SerializeField] private TeamInfo home = null;

    [Serializable]
    public class ResultInfo
    {
        [SerializeField] private UISprite sprite_PredictResult_S = null;
        [SerializeField] private UISprite sprite_PredictResult_F = null;
        [SerializeField] private UILabel label_NonPredict = null;

        /// <summary>
        /// NONPREDICT shows only the no-prediction label. Any other value hides that label and
        /// shows at most one mark, so an unrecognised code such as 3 shows nothing at all.
        /// </summary>
        public void Apply(int reusltType)
        {
            switch(reusltType)
            {
                case NONPREDICT:
                    UIUtil.SetActive(label_NonPredict, true);
                    UIUtil.SetActive(sprite_PredictResult_S, false);
                    UIUtil.SetActive(sprite_PredictResult_F, false);
                    break;
                default:
                    UIUtil.SetActive(label_NonPredict, false);
                    UIUtil.SetActive(sprite_PredictResult_S, reusltType == SUCCESS);
                    UIUtil.SetActive(sprite_PredictResult_F, reusltType == FAILED);
                    break;
            }
        }
    }

    [Serializable]
    public class TeamInfo
    {
        [SerializeField] private UILabel label_Score_L = null;
        [SerializeField] private UILabel label_Score_R = null;
        [SerializeField] private UISprite sprite_TeamEmblem = null;
        [SerializeField] private UISprite sprite_MatchResult_W = null;
        [SerializeField] private UISprite sprite_MatchResult_L = null;
        [SerializeField] private UISprite sprite_MatchResult_D = null;

        public void Apply(int teamTID, int score, int matchResultID)
        {
            SetScore(score);
            SetTeamEmblem(teamTID);
            SetMatchResult(matchResultID);
        }

        public void SetScore(int score)
        {
            // Expects a score from 0 to 99. The score is zero-padded to two digits and split one
            // digit per label; for example, 7 becomes "07", giving "0" on the left and "7" on the
            // right.
            string str = score.ToString("00");
            UIUtil.SetText(label_Score_L, str.Substring(0, 1));
            UIUtil.SetText(label_Score_R, str.Substring(1, 1));
        }

        public void SetTeamEmblem(int teamTID)
        {
            // If no team resource row exists, the emblem sprite is left as it was.
            TeamResourceData teamResourceData = TeamResourceTBL.GetData(teamTID);
            if (null != teamResourceData)
                UIUtil.SetImage(sprite_TeamEmblem, Manage.Utility.GetAtlasTeamMark64(), teamResourceData.emblem_64);
        }

        /// <summary>
        /// Codes 0, 1 and 2 each light exactly one marker; any other code hides all three.
        /// </summary>
        public void SetMatchResult(int matchResultID)
        {
            UIUtil.SetActive(sprite_MatchResult_W, WIN == matchResultID);
            UIUtil.SetActive(sprite_MatchResult_L, LOSE == matchResultID);
            UIUtil.SetActive(sprite_MatchResult_D, DRAW == matchResultID);
        }
    }

    public void Apply(Today.TodayMatchPredictResultData predictResult)
    {
        if (null != colorSetter)
            colorSetter.SetColor(0 >= predictResult.matchNumber % 2 ? ColorSetter.State.Custom1 : ColorSetter.State.Custom0);

        SetResultInfo(predictResult);

        // When the scores differ, the higher scorer gets WIN and the other gets LOSE: home 3, away
        // 1 gives away LOSE and home WIN. Equal scores give both teams DRAW.
        if (predictResult.homeScore != predictResult.awayScore)
        {
            if (null != away) away.Apply(predictResult.awayTeamTID, predictResult.awayScore, predictResult.homeScore >= predictResult.awayScore ? LOSE : WIN);
            if (null != home) home.Apply(predictResult.homeTeamTID, predictResult.homeScore, predictResult.awayScore >= predictResult.homeScore ? LOSE : WIN);
        }
        else
        {
            if (null != away) away.Apply(predictResult.awayTeamTID, predictResult.awayScore, DRAW);
            if (null != home) home.Apply(predictResult.homeTeamTID, predictResult.homeScore, DRAW);
        }
    }

    public void SetResultInfo(Today.TodayMatchPredictResultData predictResult)
    {
        int resultType = NONPREDICT;
        // A predictTeamID of 0 means no prediction was made, and in that case isPredictHit is
        // ignored.
        if (0 != predictResult.predictInfo.predictTeamID)
            resultType = predictResult.isPredictHit ? SUCCESS : FAILED;

        if (null != result)
            result.Apply(resultType);
    }
}
