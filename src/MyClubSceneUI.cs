
/// <summary>
/// 마이 클럽 씬 UI
/// </summary>
public class MyClubSceneUI : UIManager
{
    /// <summary>
    /// UI 타입
    /// </summary>
    public enum UIType
    {
        // 생성
        Create = 0,
        // 메인메뉴
        MainMenu = 1,

        // 선수육성 & 전술 - 라인업
        TeamManageLineup = 2,
        // 선수육성 & 전술 - 보관함
        TeamManageStorageManage = 3,
        // 선수육성 & 전술 - 팀정보 / 설정
        TeamManageOption = 4,
        // 선수육성 & 전술 - 스태프
        TeamManageStaff = 5,

        // 영입 - FA이적
        RecruitFAPlayer = 6,
        // 영입 - 옥션 - 영입
        AuctionRecruit = 7,
        // 영입 - 옥션 - 관심선수
        AuctionInterest = 8,
        // 영입 - 옥션 - 입찰
        AuctionBid = 9,
        // 영입 - 옥션 - 핫이슈
        AuctionHotIssue = 10,
        // 영입 - 옥션 - 옥션등록
        AuctionRegist = 11,
        // 영입 - 트레이드
        RecruitTrade = 12,

        // 육성 - 훈련설정
        PromoteTraining = 13,
        // 육성 - 트레이닝포인트 투자
        PromoteTPChange = 14,
        // 육성 - 스킬 강화
        PromoteSkill = 15,
        // 육성 - 슈퍼 포인트 투자
        PromoteSPChange = 16,

        // 승부 - 로비
        VersusLobby = 17,
        // 승부 - 시작 전 설정
        VersusMatchStart = 18,
        // 승부 - 매치 결과
        VersusMatchResult = 19,

        // 시즌 - 시작
        SeasonStart = 20,
        // 시즌 - 메인
        SeasonLoad = 21,
        // 시즌 - 현재 매치
        SeasonMatchMain = 22,
        // 시즌 - 빠른 매치 선택
        SeasonMatchQuick = 23,
        // 시즌 - 매치 결과 선수 결과 표시
        SeasonMatchFinish = 24,
        // 시즌 - 매치 결과
        SeasonMatchResult = 25,
        // 시즌 - 현재 시리즈 통계
        SeasonSeriesResult = 26,
        // 시즌 - 시즌 결과
        SeasonResult = 27,
        // 시즌 - 시즌 설정
        SeasonInfo = 28,
        // 시즌 - 시즌 기록 통계
        SeasonRecord = 29,
        // 시즌 - 로딩
        SeasonLoading = 30,

        // 선수육성 & 전술 - 2군 보관함
        TeamManageStorage = 31,
        // 영입 - 경매장
        RecruitAuctionLobby = 32,
        /// <summary>
        /// GetPath has no case for these three values or their neighbours TeamManageStorage,
        /// RecruitAuctionLobby and VersusMain. For all of them it returns 0.
        /// </summary>
        RecruitAuctionSearch = 33,
        RecruitAuctionFavorite = 34,
        RecruitAuctionRegist = 35,
        // 승부 - 메인
        VersusMain = 36,

        // MAX
        Max = 37,
    }

    /// <summary>
    /// NewBases gets Max (37) as its count. Every UIType is cast to int as the key in
    /// ActiveSubSceneUI and InactiveSubSceneUI, so a new type must sit below Max, and Max must be
    /// raised to stay one past the last member.
    /// </summary>
    public override void Init()
    {
        NewBases((int)UIType.Max);
        base.Init();
    }

    /// <summary>
    /// Only defers to UIManager; this class keeps no state of its own to reset.
    /// </summary>
    public override void Clear()
    {
        base.Clear();
    }

    /// <summary>
    /// 하위 씬 UI 보여주는 함수
    /// 보여주면서 갱신까지 한방에 돌린다
    /// </summary>
    public T ActiveSubSceneUI<T>(UIType type, bool isActive = true) where T : UIBase
    {
        // Turns the enum into a numeric resource id. Types without a case in GetPath yield 0.
        int nPath = GetPath(type);

        // The slot key is the enum's int value and not the resource id. VersusMatchResult and
        // SeasonMatchResult share id 9006 but are requested under different keys.
        T script = Active<T>((int)type, new UIResc(nPath), null, false, true);
        // Active can return null. In that case nothing is shown and null goes back to the caller,
        // who must check it.
        if (null != script)
            script.SetActive(isActive);

        return script;
    }

    /// <summary>
    /// Only looks up an existing UI with GetUI and never creates one. A type that was never
    /// activated is left alone.
    /// </summary>
    public void InactiveSubSceneUI<T>(UIType type) where T : UIBase
    {
        T script = GetUI<T>((int)type);
        if (null != script)
            script.SetActive(false);
    }

    /// <summary>
    /// Each listed type maps to a numeric id that ActiveSubSceneUI wraps in a UIResc. Any type
    /// without a case falls through to 0.
    /// </summary>
    private int GetPath(UIType type)
    {
        switch(type)
        {
            case UIType.Create:
                return 10001;

            case UIType.MainMenu:
                return 10004;

            case UIType.TeamManageLineup:
                return 10048;

            case UIType.TeamManageStorageManage:
                return 10053;

            case UIType.TeamManageOption:
                return 10050;

            case UIType.TeamManageStaff:
                return 10052;

            case UIType.RecruitFAPlayer:
                return 10017;

            case UIType.AuctionRecruit:
                return 10014;

            case UIType.AuctionInterest:
                return 10013;

            case UIType.AuctionBid:
                return 10008;

            case UIType.AuctionHotIssue:
                return 10011;

            case UIType.AuctionRegist:
                return 10015;

            case UIType.RecruitTrade:
                return 10018;

            case UIType.PromoteTraining:
                return 10058;

            case UIType.PromoteTPChange:
                return 10059;

            case UIType.PromoteSkill:
                return 10060;

            case UIType.PromoteSPChange:
                return 10061;

            case UIType.VersusLobby:
                return 10039;

            case UIType.VersusMatchStart:
                return 10041;

            case UIType.VersusMatchResult:
                // The same id as SeasonMatchResult, so both flows use one result screen resource.
                return 9006;

            case UIType.SeasonStart:
                return 10037;

            case UIType.SeasonLoad:
                return 10029;

            case UIType.SeasonMatchMain:
                return 10031;

            case UIType.SeasonMatchQuick:
                return 10032;

            case UIType.SeasonMatchFinish:
                return 10030;

            case UIType.SeasonMatchResult:
                return 9006;

            case UIType.SeasonSeriesResult:
                return 10036;

            case UIType.SeasonResult:
                return 10035;

            case UIType.SeasonInfo:
                return 10027;

            case UIType.SeasonRecord:
                return 10034;
                
            case UIType.SeasonLoading:
                return 10028;
        }

        return 0;
    }

    /// <summary>
    /// Maps a type to a resource folder and a UI class name. Several auction types share
    /// "Contents/MyClubRecruit/Auction" and differ only by name.
    /// </summary>
    private void GetPath(UIType type, out string path, out string name)
    {
        // Out parameters must be set on every path. Types without a case leave both empty.
        path = string.Empty;
        name = string.Empty;

        switch (type)
        {
            case UIType.Create:
                path = "Contents/MyClubCreate";
                // typeof(...).Name gives the bare class name with no namespace.
                name = typeof(MyClubCreateSceneUI).Name;
                break;

            case UIType.MainMenu:
                path = "Contents/MyClubMainMenu";
                name = typeof(MyClubMainMenuSceneUI).Name;
                break;

            case UIType.TeamManageLineup:
                path = "Contents/TeamManage/TeamManageLineup";
                name = typeof(TeamManageLineupSceneUI).Name;
                break;

            case UIType.TeamManageStorageManage:
                path = "Contents/TeamManage/TeamManageStorageManage";
                name = typeof(TeamManageStorageManageSceneUI).Name;
                break;

            case UIType.TeamManageOption:
                path = "Contents/TeamManage/TeamManageOption";
                name = typeof(TeamManageOptionSceneUI).Name;
                break;

            case UIType.TeamManageStaff:
                path = "Contents/TeamManage/TeamManageStaff";
                name = typeof(TeamManageStaffSceneUI).Name;
                break;

            case UIType.RecruitFAPlayer:
                path = "Contents/MyClubRecruit";
                name = typeof(MyClubRecruitFAPlayerSceneUI).Name;
                break;

            case UIType.AuctionRecruit:
                path = "Contents/MyClubRecruit/Auction";
                name = typeof(MyClubAuctionRecruitSceneUI).Name;
                break;

            case UIType.AuctionInterest:
                path = "Contents/MyClubRecruit/Auction";
                name = typeof(MyClubAuctionInterestSceneUI).Name;
                break;

            case UIType.AuctionBid:
                path = "Contents/MyClubRecruit/Auction";
                name = typeof(MyClubAuctionBidSceneUI).Name;
                break;

            case UIType.AuctionHotIssue:
                path = "Contents/MyClubRecruit/Auction";
                name = typeof(MyClubAuctionHotIssueSceneUI).Name;
                break;

            case UIType.AuctionRegist:
                path = "Contents/MyClubRecruit/Auction";
                name = typeof(MyClubAuctionRegistSceneUI).Name;
                break;

            case UIType.RecruitTrade:
                path = "Contents/MyClubRecruit";
                name = typeof(MyClubRecruitTradeSceneUI).Name;
                break;

            case UIType.PromoteTraining:
                path = "Contents/MyClubPromote";
                name = typeof(MyClubPromoteTrainingSceneUI).Name;
                break;

            case UIType.PromoteTPChange:
                path = "Contents/MyClubPromote";
                name = typeof(MyClubPromoteTPSceneUI).Name;
                break;

            case UIType.PromoteSkill:
                path = "Contents/MyClubPromote";
                name = typeof(MyClubPromoteSkillSceneUI).Name;
                break;

            case UIType.PromoteSPChange:
                path = "Contents/MyClubPromote";
                name = typeof(MyClubPromoteSPSceneUI).Name;
                break;

            case UIType.VersusLobby:
                path = "Contents/MyClubVersus";
                name = typeof(MyClubVersusLobbySceneUI).Name;
                break;

            case UIType.VersusMatchStart:
                path = "Contents/MyClubVersus";
                name = typeof(MyClubVersusMatchStartSceneUI).Name;
                break;

            case UIType.VersusMatchResult:
                // VersusMatchResult and SeasonMatchResult both resolve to "Match" and
                // MatchResultSceneUI.
                path = "Match";
                name = typeof(MatchResultSceneUI).Name;
                break;

            case UIType.SeasonStart:
                path = "Contents/MyClubSeason";
                name = typeof(MyClubSeasonStartSceneUI).Name;
                break;

            case UIType.SeasonLoad:
                path = "Contents/MyClubSeason";
                name = typeof(MyClubSeasonLoadSceneUI).Name;
                break;

            case UIType.SeasonMatchMain:
                path = "Contents/MyClubSeason";
                name = typeof(MyClubSeasonMatchMainSceneUI).Name;
                break;

            case UIType.SeasonMatchQuick:
                path = "Contents/MyClubSeason";
                name = typeof(MyClubSeasonMatchQuickSceneUI).Name;
                break;

            case UIType.SeasonMatchFinish:
                path = "Contents/MyClubSeason";
                name = typeof(MyClubSeasonMatchFinishSceneUI).Name;
                break;

            case UIType.SeasonMatchResult:
                path = "Match";
                name = typeof(MatchResultSceneUI).Name;
                break;

            case UIType.SeasonSeriesResult:
                path = "Contents/MyClubSeason";
                name = typeof(MyClubSeasonSeriesResultSceneUI).Name;
                break;

            case UIType.SeasonResult:
                path = "Contents/MyClubSeason";
                name = typeof(MyClubSeasonResultSceneUI).Name;
                break;

            case UIType.SeasonInfo:
                path = "Contents/MyClubSeason";
                name = typeof(MyClubSeasonInfoSceneUI).Name;
                break;

            case UIType.SeasonRecord:
                path = "Contents/MyClubSeason";
                name = typeof(MyClubSeasonRecordSceneUI).Name;
                break;

            case UIType.SeasonLoading:
                path = "Contents/MyClubSeason";
                name = typeof(MyClubSeasonLoadingUI).Name;
                break;
        }
    }
}
