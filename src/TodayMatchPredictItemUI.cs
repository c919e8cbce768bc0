/*
 * Shows one match row in the prediction list: both teams' emblems, start pitchers and predict
 * rates, the predict and cancel buttons, and the match's time, score or cancelled state. Apply
 * fills everything from the match info, the user's prediction and the live status. It also keeps
 * the match number so the button handlers can report it. Button clicks update the cancel buttons
 * locally and pass the choice back through onPredict or onDetailInfo.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class TodayMatchPredictItemUI : UIBase 
{
    #region Variable
    [SerializeField]
    private Unit.UnitStringUI stringUI = null;
    [SerializeField]
    private TeamInfo away = null;
    [SerializeField]
    private TeamInfo home = null;
    [SerializeField]
    private MatchState matchState = null;

    private int matchNumber = 0;

    public Action<int, int> onPredict = null; // matchNumber & fieldType
    public Action<int> onDetailInfo = null; // matchNumber
    #endregion

    #region Func
    /// <summary>
    /// Buttons are enabled only while the live status is Predictable, and a side's cancel button
    /// shows only when the prediction names that side's team. The highlight animation plays on both
    /// sides when there is no prediction data, or when predicting is open and predictTeamID is 0;
    /// otherwise it is stopped.
    /// </summary>
    public void Apply(Today.MatchInfo matchInfo, Today.LiveMatchPredictData predictInfo, Today.LiveMatchStatus liveMatchStatus)
    {
        if (null != stringUI)
        {
            stringUI.Init();
        }

        // Kept for the click handlers, which pass this number to the callbacks.
        matchNumber = matchInfo.matchNumber;

        // Away
        away.SetEmblem(matchInfo.away);
        away.SetStartPitcher(matchInfo.away);
        away.SetSlider(matchInfo.awayPredictRate);
        away.SetButtonEnable(Today.LiveMatchStatus.Predictable == liveMatchStatus);
        away.SetPredict(null != predictInfo && matchInfo.away.teamID == predictInfo.predictTeamID);
        if (predictInfo == null)
        {
            away.SetAnimation(true);
        }
        else
        {
            away.SetAnimation(Today.LiveMatchStatus.Predictable == liveMatchStatus && predictInfo.predictTeamID == 0 ? true : false);
        }

        // Home
        home.SetEmblem(matchInfo.home);
        home.SetStartPitcher(matchInfo.home);
        home.SetSlider(matchInfo.homePredictRate);
        home.SetButtonEnable(Today.LiveMatchStatus.Predictable == liveMatchStatus);
        home.SetPredict(null != predictInfo && matchInfo.home.teamID == predictInfo.predictTeamID);
        if (predictInfo == null)
        {
            home.SetAnimation(true);
        }
        else
        {
            home.SetAnimation(Today.LiveMatchStatus.Predictable == liveMatchStatus && predictInfo.predictTeamID == 0 ? true : false);
        }

        // Match
        matchState.Apply(matchInfo);
    }

    /// <summary>
    /// Shows the cancel button on the picked side and hides it on the other before reporting the
    /// choice, so at most one side appears predicted.
    /// </summary>
    public void OnClickPredict(int fieldType)
    {
        away.SetPredict(FieldType.Away == (FieldType)fieldType);
        home.SetPredict(FieldType.Home == (FieldType)fieldType);

        if (null != onPredict)
        {
            // 0 is the cancel, so a side goes as FieldType + 1.
            onPredict(matchNumber, fieldType + 1);
        }
    }

    /// <summary>
    /// Hides only the given side's cancel button; the callback gets 0 whichever side was cancelled.
    /// </summary>
    public void OnClickPredictCancel(int fieldType)
    {
        switch ((FieldType)fieldType)
        {
            case FieldType.Away:
                away.SetPredict(false);
                break;
            case FieldType.Home:
                home.SetPredict(false);
                break;
        }

        if (null != onPredict)
        {
            onPredict(matchNumber, 0);
        }
    }

    public void OnClickDetailInfo()
    {        
        if (null != onDetailInfo)
        {
            onDetailInfo(matchNumber);
        }
    }
    #endregion

    #region InnerClass
    [Serializable]
    public class TeamInfo
    {
        [SerializeField]
        private Lorrotix.UI.UILabel label_StartPitcher = null;
        [SerializeField]
        private Lorrotix.UI.UISprite sprite_TeamEmblem = null;
        [SerializeField]
        private Slider slider_PredictRate = null;
        [SerializeField]
        private Lorrotix.UI.UILabel label_PredictRate = null;
        [SerializeField]
        private Lorrotix.UI.UIButton button_Predict = null;
        [SerializeField]
        private Lorrotix.UI.UIButton button_PredictCancel = null;
        [SerializeField]
        private Animation eff = null;
        [SerializeField]
        private CanvasGroup canvasGroup = null;
        #region Func
        public void SetEmblem(Today.TeamInfo teamInfo)
        {
            TodayModeUtility.SetTeamEmblem64(sprite_TeamEmblem, teamInfo.teamID);
        }

        public void SetStartPitcher(Today.TeamInfo teamInfo)
        {
            TodayModeUtility.SetStartPitcherText(label_StartPitcher, teamInfo.startPitcherID);
        }

        /// <summary>
        /// value is a fraction, so 0.625 sets the slider to 0.625 and the label to 62.50%.
        /// </summary>
        public void SetSlider(float value)
        {
            slider_PredictRate.value = value;

            float totalPredictRate = value * 100f;
            UIUtil.SetText(label_PredictRate, string.Format("{0}%", totalPredictRate.ToString("0.00")));
        }

        public void SetButtonEnable(bool value)
        {
            UIUtil.SetButtonEnabled(button_Predict, value);
            UIUtil.SetButtonEnabled(button_PredictCancel, value);
        }

        /// <summary>
        /// A prediction on this side is shown only by its cancel button being visible.
        /// </summary>
        public void SetPredict(bool isPredict)
        {
            UIUtil.SetActive(button_PredictCancel, isPredict);
        }

        /// <summary>
        /// Starting rewinds and samples the first frame before playing, so the animation always
        /// begins from the start. Stopping rewinds and samples to leave the first frame in place,
        /// disables the component and sets the canvas group fully opaque. Nothing happens when no
        /// Animation is assigned.
        /// </summary>
        public void SetAnimation(bool isPlay)
        {
            if (null == eff)
            {
                return;
            }

            if (isPlay)
            {
                eff.enabled = true;
                eff.Rewind();
                eff.Sample();
                eff.Play();
            }
            else
            {
                eff.Rewind();
                eff.Sample();
                eff.Stop();
                eff.enabled = false;
                if (null != canvasGroup)
                {
                    canvasGroup.alpha = 1f;
                }
            }
        }
        #endregion
    }

    [Serializable]
    public class MatchState
    {
        [SerializeField]
        private GameObject nonCancelGroup = null;
        [SerializeField]
        private GameObject readyGroup = null;
        [SerializeField]
        private Lorrotix.UI.UILabel label_matchTime = null;

        [SerializeField]
        private GameObject playGroup = null;
        [SerializeField]
        private Lorrotix.UI.UILabel label_score = null;

        [SerializeField]
        private GameObject cancelGroup = null;
        [SerializeField]
        private Lorrotix.UI.UISprite sprite_CancelIcon = null;

        #region Func
        /// <summary>
        /// Every group is hidden first so only the set for the current state shows. A match under
        /// way or over shows its score; any other state than these and Ready shows the cancel group.
        /// </summary>
        public void Apply(Today.MatchInfo matchInfo)
        {
            UIUtil.SetActive(nonCancelGroup, false);
            UIUtil.SetActive(readyGroup, false);
            UIUtil.SetActive(playGroup, false);
            UIUtil.SetActive(cancelGroup, false);

            if (Today.MatchProgressStatus.Ready == matchInfo.matchState)
            {
                UIUtil.SetActive(nonCancelGroup, true);
                UIUtil.SetActive(readyGroup, true);

                TodayModeUtility.SetMatchTime(label_matchTime, matchInfo);
            }
            else if (Today.MatchProgressStatus.Playing == matchInfo.matchState || Today.MatchProgressStatus.End == matchInfo.matchState)
            {
                UIUtil.SetActive(nonCancelGroup, true);
                UIUtil.SetActive(playGroup, true);

                // The away score comes first, so away 3 and home 1 shows 3 : 1.
                UIUtil.SetText(label_score, string.Format("{0} : {1}", matchInfo.away.score, matchInfo.home.score));
            }
            else
            {
                UIUtil.SetActive(cancelGroup, true);
            }
        }
        #endregion
    }
    #endregion
}
