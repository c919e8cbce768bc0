using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using Unit;
using Lorrotix.UI;
using Manage;

/// <summary>
/// 리그전-커스텀 보상 목록 팝업
/// </summary>
public class ChampionshipCustomRewardDetailBoxUI : UIBase
{
    // 인스펙터 배치 필드 정의
    [SerializeField] private Button button_Ok;                // [확인] 버튼
    [SerializeField] private Text text_TotalRewardCount;      // 총 보상 양
    [SerializeField] private Text[] text_UnitRewardCount;     // 상위 n위 보상 양
    [SerializeField] private Text[] text_UnitPercent;         // 상위 n위 보상 양 확률
    [SerializeField] private Text text_emptyText;             // 빈 보상 문구
    [SerializeField] private GameObject group_Default;        // 기본 UI
    [SerializeField] private GameObject group_Empty;          // 비용이 없을 때 보여지는 빈 UI
    [SerializeField] private PopupFrameUI popupFrameUI;
    [SerializeField] private UnitStringUI unitStringUI;

    // 외부 데이터 Setting Info ( Open부터 데이터 입팍으로 쓰일)
    public SetInfo setInfo;
    #region Unity Generic Methods
    public override void Init()
    {
        // When either reference is missing, base.Init is skipped as well.
        if (null == popupFrameUI || null == unitStringUI)
        {
            return;
        }

        base.Init();
        
        popupFrameUI.Init();
        popupFrameUI.SetTitle(950535); // 참가자 보상

        unitStringUI.Init();
        UnitStringUI.Set(unitStringUI, 0, 950543); // 보상 양
        UnitStringUI.Set(unitStringUI, 1, 950544); // 지급 방법
        UnitStringUI.Set(unitStringUI, 3, 900501); // 확인
        UnitStringUI.Set(unitStringUI, 4, 950583); // 자격
    }

    public override void Clear()
    {
        base.Clear();
    }

    public override bool Shuts()
    {
        ClosePopup();
        return true;
    }
    #endregion
    #region Static
    //정보 셋업
    public class SetInfo
    {
        /// <summary>
        /// The rates are percentages of totalGold.
        /// </summary>
        public long totalGold;      // 총 보상
        public int winnerRate;      // 1위 보상 확률
		public int semiRate;		// 준우승 보상 확율

        public SetInfo()
        {
        }
    }
    // 보상 팝업
    public static ChampionshipCustomRewardDetailBoxUI Open(SetInfo setInfo)
    {
        if (null == setInfo)
        {
            return null;
        }
		
        ChampionshipCustomRewardDetailBoxUI ui = MainUI.ActiveUI<ChampionshipCustomRewardDetailBoxUI>(
            UI.ChampionshipCustomRewardDetailBoxUI,
            new UIResc("Championship", "Custom", "ChampionshipCustomRewardDetailBoxUI"),
            920,
            false
        );

        if (null == ui)
        {
            return null;
        }

        ui.Apply(setInfo);
        ui.SetActive(true);
        return ui;
    }
    // 보상 정보 가져오기
    public static SetInfo GetSetInfo()
    {
        ChampionshipCustomRewardDetailBoxUI ui = MainUI.GetUI<ChampionshipCustomRewardDetailBoxUI>(UI.ChampionshipCustomRewardDetailBoxUI);
        if (null == ui)
        {
            // Returns null when the popup has never been created, unlike the other popups, which
            // return a new SetInfo.
            return null;
        }

        return ui.setInfo != null ? ui.setInfo : new SetInfo();
    }

    // 보상 팝업 닫기
    public static void Close()
    {
        ChampionshipCustomRewardDetailBoxUI ui = MainUI.GetUI<ChampionshipCustomRewardDetailBoxUI>(UI.ChampionshipCustomRewardDetailBoxUI);
        if (null == ui)
        {
            return;
        }

        ui.ClosePopup();
    }
    #endregion
    #region Local Methods
    //  리그전 데이터
    private ChampionshipManager champMgr
    {
        get { return Singleton<ChampionshipManager>.Inst; }
    }

    // 1. 팝업 표시
    public void Apply(SetInfo setInfo)
    {
        this.setInfo = setInfo;

        // 1위, 2위를 제외한 나머지 보상 비율을 구합니다.
        int normalRate = 100 - (setInfo.winnerRate + setInfo.semiRate);

        // "{0:n0}" adds group separators with no decimals, for example 1234567 becomes "1,234,567"
        // in an invariant-style culture.
        UIUtil.SetText(text_TotalRewardCount, string.Format("{0:n0}", setInfo.totalGold));

        UnitStringUI.Set(unitStringUI, 2, 950539, 100 - normalRate, normalRate); // 순위별 참가 보상

        // 방이 가지고 있는 보상 정보를 참고하여 표시할 개수가 모자를 경우, 문제가 생길수 있다.
        if ((null == text_UnitPercent) || (null == text_UnitRewardCount))
        {
            return;
        }
        // Both arrays need at least two entries, for the winner and the runner-up. When this
        // fails, the default/empty groups below are not updated either.
        if ((2 > text_UnitPercent.Length) || (2 > text_UnitRewardCount.Length))
        {
            return;
        }

        //1위 보상 확률
        UIUtil.SetText(text_UnitPercent[0], string.Format("{0}%", setInfo.winnerRate));
        UIUtil.SetText(text_UnitPercent[1], string.Format("{0}%", setInfo.semiRate));

		// 우승 링 표시
		UIUtil.SetText(text_UnitRewardCount[0], Utility.GetStringFormat(950545, Utility.GetString(900081), setInfo.totalGold * (setInfo.winnerRate/100f )));

		// 준우승 표시
		UIUtil.SetText(text_UnitRewardCount[1], Utility.GetStringFormat(950545, Utility.GetString(900081), setInfo.totalGold * (setInfo.semiRate / 100f)));

        // 보상이 없을 경우 빈 UI를 보여준다.
        UIUtil.SetActive(group_Default, setInfo.totalGold > 0);
        UIUtil.SetActive(group_Empty, setInfo.totalGold <= 0);
    }

    public void Refresh()
    {

    }

    void ClosePopup()
    {
        // Does nothing until Apply has set setInfo.
        if (null == setInfo)
        {
            return;
        }

        Clear();
        SetActive(false);
    }
    #endregion
    #region UI Methods
    public void OnClickOk()
    {
        ClosePopup();
    }

    public void OnClickClose()
    {
        ClosePopup();
    }
    #endregion
}
