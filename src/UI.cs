/// <summary>
/// Names each screen, popup box, scene and in-game panel with an integer value that starts at zero
/// and counts up in declaration order, because no member before Max sets its own value. Max follows
/// the last of these and marks where the list ends. The members after it add no new values: size
/// and the UI-suffixed names reuse values that are already taken.
/// </summary>
public enum UI
{
    /// <summary>
    /// Takes the value 0, and each later member adds one. Inserting or reordering a member before
    /// Max shifts the value of every member after it, and Max moves with them.
    /// </summary>
    CardPackOpenUI,
    LongTouch,
    AlarmBoxUI,
    ConsoleUI,
    MissionGuideUI,
    Waiting,
    Message,
    MessageBox,
    TimerBox,
    ShopDetailBoxUI,
    UserInfoEmblemBoxUI,
    UserInfoSkinBoxUI,
    UserNameChangeBoxUI,
    UserInfoBoxUI,
    MailInvenBoxUI,
	LineupChangeUI,
	PlayerDetailTrainingBoxUI,
	PlayerDetailUpgradeBoxUI,
    OptionUI,
    MissionBoxUI,
    QuickMatchRequestUI,
    MyClubSeasonAutoPlayUI,
    MyClubVersusRecordBoxUI,
    QuickMatchStatisticsBoxUI,
    QuickMatchSettingUI,
    QuickMatchSelectSPUI,
    QuickMatchRecordUI,
    QuickMatchUniformUI,
    MainMenuGuideUI,
    RewardEffectBoxUI,
    MasteryEffectBoxUI,
    MasteryEffectBoxUI_Large,
    MyClubLineupViewBoxUI,
    SeasonLineupViewBoxUI,
    GameNotiMessageUI,
    PlayerDetailBoxUI,
    PlayerTrainingResultEffectBoxUI,
    Today1PickWeeklyResult,
    Today1PickPlayerSelect,
    Today1PickRank,
    Today1PickRule,
    TodayMatchPlayPopupUI,
    TodayMatchRewardListPopupUI,
    TodayMatchLineupPopupUI,
    /// <summary>
    /// The comment headers from here on only group the names in the source. The values keep
    /// counting on across the regions with no gap.
    /// </summary>
    TodayMatchPredictResultPopupUI,

    #region CHAMP
    // 챔피언쉽 매치메이킹
    ChampionshipMatchMakingUI,
    // 챔피언쉽 옵션
    OptionBoxUI,

    // 챔피언쉽 예선 가이드
    ChampionshipPreliminaryGuideBoxUI,
    #endregion

    // MainUI
    DashBoardUI,
    DevConsoleUI,
    HomeMenuBoxUI,
    FriendBoxUI,
    QuickMatchFriendInviteBoxUI,
    QuickMatchTeamSelectBoxUI,
    ChampionshipFriendInviteBoxUI,

    // MyClub
    TeamInfoUI,
    LineupBoxUI,
    FormationBoxUI,
    SecondLineupRegistUI,
    AuctionRegistBoxUI,
    AuctionSearchBoxUI,
    AuctionBidBoxUI,
    MyClubRecruitAuctionBuyBoxUI,
    TeamManageOptionSkillLevelUpBoxUI,
    SmallCardListBoxUI,
    TradeResultBoxUI,
    MyClubVersusSeasonRewardBoxUI,
    MyClubVersusSeasonStartBoxUI,
    MyClubVersusPlacementMatchBoxUI,
    MyClubVersusPlacementMatchResultUI,
    MyClubTeamManageEquipListBoxUI,
    MyClubVersusMatchWaitingUI,
    MyClubVersusMatchMakingUI,
    MyClubVersusUserRankGradeBoxUI,
    MyClubPromoteTrainingExpBoxUI,

    // MatchResult
    MatchExpBoxUI,
    MatchResultAccountExpBoxUI,
    MatchResultChampUI,


    // MyClub (Match)
    MatchMissonGamePlayBoxUI,
    LeagueAutoPlayUI,
    LeagueOtherLineupBoxUI,
    SingleMatchSelectBoxUI,

    // MyClub (MatchResult)
    LeagueResultBoxUI,

    // Loading
    LoadingPage,
    GameLoadingPage,

    // MyClub Common
    RewardBoxUI,


    // MyClub (MyClubSeason)
    MyClubSeasonStartOkBoxUI,
    MyClubSeasonEndResultBoxUI,
    MyClubSeasonMatchSelectBoxUI,
    MyClubAuctionInterestBoxUI,
    MyClubAuctionHistoryBoxUI,
    MyClubSeasonCheatBoxUI,
    MyClubConditionUpBoxUI,

    // 공식 챔피언쉽
    MyClubCreateGreetingBoxUI,

    // 챔피언쉽 (Custom) 
    ChampionshipCustomRoomCreationBoxUI,
    ChampionshipCustomDirectEntranceBoxUI,
    ChampionshipCustomRoomPasswordInputBoxUI,
    ChampionshipCustomRewardDetailBoxUI,
    ChampionshipLineupBoxUI,
    ChampionshipCustomEndResultBoxUI,
    ChampionshipCustomCheatBoxUI,
    ChampionshipCustomHelpBoxUI,
    ChampionshipCustomScheduleBoxUI,
    ChampionshipCustomRoomSearchBoxUI,
    ChampionshipLineupSettingBoxUI,
    ChampionshipCustomEnterBoxUI,

    // 챔피언쉽 (Official)
    ChampionshipOfficialHelpBoxUI,
    ChampionshipOfficialRewardInfoBoxUI,
    ChampionshipOfficialLineupSetupBoxUI,
    ChampionshipOfficialFinalScheduleBoxUI,
    ChampionshipOfficialGameListBoxUI,
    ChampionshipPreliminaryResultBoxUI,
    ChampionshipResultBoxUI,
    ChampionshipExitBoxUI,

    // Challenge
    ChallengeTieBreakTeamRecommandBoxUI,
    ChallengeAccAchieveBoxUI,
    ChallengeUserRankingBoxUI,

    // ETC
    MainTopUI,
    BroadcastUI,
    SeasonSeriesResultBoxUI,
    
    // 상점
    ShopBoxUI,

    TodayMatchPredictDetailUI,
    // Scene
    BreakScene,
    /// <summary>
    /// The scene names sit in the same range as the popups. A scene and a box are both plain
    /// integers here, and nothing in this enum tells them apart.
    /// </summary>
    LogoScene,
    LoginScene,
    AccountCreateScene,
    MainMenuScene,
    MyClubScene,
    QuickMatchScene,
    LeagueScene,
    LeagueStartScene,
    ChampionshipScene,
    ChallengeScene,
    TodayModeScene,
    GamePlayScene,

    // GamePlay
    InGame_ActionPlay,
    InGame_BatterUI,
    InGame_RunnerUI,
    InGame_PitcherUI,
    InGame_DefenderUI,
    // Temp
    TempScene,

    /// <summary>
    /// Declared after TempScene but still before Max, so these take the next values in order and
    /// lie below Max.
    /// </summary>
    MyClubRecruitAuctionNameBoxUI,
    MyClubRecruitAuctionPriceBoxUI,
    MyClubRecruitAuctionGradeBoxUI,
    MyClubRecruitAuctionPositionBoxUI,
    MyClubRecruitAuctionTeamBoxUI,
    MyClubRecruitAuctionYearBoxUI,
    PlayerPreviewUI,
    QuickMatchFriendSelectBoxUI,

    /// <summary>
    /// This is a sentinel that names no screen. Its value equals the member count above it, 149.
    /// </summary>
    Max,

    /// <summary>
    /// Alias of Max, so size and Max give the same integer. A check such as value &lt; size is the
    /// same as value &lt; Max.
    /// </summary>
    size = Max,
    /// <summary>
    /// Each alias gets the value of the member it names. For example, MessageBox is the eighth
    /// member, so MessageBoxUI is 7.
    /// </summary>
    MessageBoxUI = MessageBox,
    MessageUI_Scr = Message,
    WaitingUI = Waiting,
    /// <summary>
    /// LongTouch is the second member, so LongTouchUI is 1. Because aliases share values,
    /// Enum.GetValues lists those values more than once, and ToString may return either name.
    /// </summary>
    LongTouchUI = LongTouch,
}
