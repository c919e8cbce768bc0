/// <summary>
/// Keys for the player's stored preferences. No member has an explicit value, so each takes its
/// position counted from zero. Inserting, removing or reordering a member renumbers every member
/// after it, and any setting held as a plain integer would then name a different one.
/// </summary>
public enum SettingType {

    /// <summary>선수스킨</summary>
    SkinID,
    /// <summary>스킨적용시간</summary>
    SkinTime,
    /// <summary>자동추적 설정</summary>
    PlayOptionAutoTracking,
    /// <summary>포수 일정거리 설정</summary>
    PlayOptionCatcherLead,
    /// <summary>수비 일정거리 설정</summary>
    PlayOptionAutoDefense,
    /// <summary>주루 일정거리 설정</summary>
    PlayOptionAutoRunning,
    /// <summary>방어 쉬프트 설정</summary>
    PlayOptionAutoDefShift,
    /// <summary>실시간 그림자</summary>
    RealTimeShadowDrawing,
    /// <summary>평면 그림자</summary>
    PlaneShadowDrawing,
    /// <summary>이름표 표시</summary>
    NameCard,
    /// <summary>진동 설정</summary>
    Vibrate,
    /// <summary>배경음악 채널 볼륨</summary>
    Volume_BGM,
    /// <summary>게임 이펙트 채널 볼륨</summary>
    Volume_EFFECT,
    /// <summary>코멘터리 채널 볼륨</summary>
    Volume_COMMENTARY,
    /// <summary>치어 채널 볼륨</summary>
    Volume_CHEERSONG,
    /// <summary>마스터 볼륨</summary>
    Volume_MASTER,
    /// <summary>배경음악 온,오프</summary>
    Play_BGM,
    /// <summary>게임 이펙트 온,오프</summary>
    Play_EFFECT,
    /// <summary>코멘터리 온,오프</summary>
    Play_COMMENTARY,
    /// <summary>치어 온,오프</summary>
    Play_CHEERSONG,
    /// <summary>마스터 온,오프</summary>
    Play_MASTER,
    /// <summary>그래픽 품질</summary>
    GraphicQuality,
    /// <summary>터치 감도</summary>
    TouchSens,
    /// <summary>게임 최초 시작</summary>
    FirstStart,

    /// <summary>이모티콘 모드 온</summary>
    EmoticonOnOff,
    /// <summary>언어</summary>
    Language,

    /// <summary>푸시_전체</summary>
    PushAll,
    /// <summary>푸시_경기</summary>
    PushGame,
    /// <summary>푸시_공지</summary>
    PushNotify,
    /// <summary>푸시_야간</summary>
    PushNight,
    /// <summary>화면프레임</summary>
    FrameRate,
    /// <summary>이름표언어</summary>
    NameLanguage,
    /// <summary>경기장 품질</summary>
    StadiumQuality,
    /// <summary>파츠 품질</summary>
    PartsQuality,
    /// <summary>경기장 표시</summary>
    StadiumDisplay,
    /// <summary>경기장 주,야간</summary>
    StadiumDayNight,
    /// <summary>경기장 시계</summary>
    StadiumClock,
    /// <summary>경기장 스카이박스</summary>
    SkyBox,
    /// <summary>경기장 렌즈플레어</summary>
    Lensflare,
    /// <summary>경기장 러너이펙트</summary>
    RunnerEffect,
    /// <summary>경기장 타격이펙트</summary>
    HitEffect,
    /// <summary>경기장 홈런이펙트</summary>
    HomerunEffect,
    /// <summary>OriginalFHD</summary>
    OriginalWidth,
    /// <summary>OriginalFHD</summary>
    OriginalHeight,
    /// <summary>
    /// LeagueStart is 44. The plain // notes from here down are not XML documentation, so IDE hints
    /// for these members stay empty.
    /// </summary>
    LeagueStart,
    //그림자 퀄리티{GRAPHIC/SHADOW 해상도}
    ShadowType,
    //그림자 퀄리티{GRAPHIC/MIPMAP 해상도}
    MipMap,
    //그래픽퀄리티 옵션{화려한 화면 연출효과}
    Camera_Bloom,
    //그래픽퀄리티 옵션{경기장 대기실 보간,시간변화}
    Camera_ColorGrading,
    //그래픽퀄리티 옵션{DOF}
    Camera_DOF,
    //그래픽옵션 화질/넓이
    QualitySetting,
    //그래픽옵션 그래픽
    GraphicSetting,
    //그래픽옵션 해상도
    GameResolution,
    //마이클럽 컨디션 노티 삭제
    MyClub_ConditionBox,
    //유저정보 설정 POINTER
    UserInfoBoxNoti,
    /// <summary>정규챔피언십 부전승 사용</summary>
    ChampUnearnedWin,
    /// <summary>정규챔피언십 라운드 변경 알림</summary>
    ChampRoundUpdate,
    /// <summary>정규챔피언십 예선전류 정보보기</summary>
    ChampPreliminary,

    /// <summary>마이클럽 시즌모드 업데이트 알림</summary>
    OfficialUpdate,
    /// <summary>마이클럽 시즌모드 부전승 사용</summary>
    OfficialUnearnedWin,

    /// <summary>FPS_DISPLAY</summary>
    FPS_DISPLAY,

    /// <summary>다이렉트 컨트롤 모드, (true : 버튼식, false : 플릭식)</summary>
    PB_ControlType,
    /// <summary>
    /// MissionGuideOpen is 62. Removing it would shift TodayModeMatchSimulationResult and
    /// everything after it down by one.
    /// </summary>
    MissionGuideOpen,
    /// <summary>투데이 모드 경기 결과 자동 보상</summary>
    TodayModeMatchSimulationResult,
    /// <summary>마이클럽-공식챔피언십 진행 안내 (대시보드) 자동팝업 여부</summary>
    IgnoreAutoOpenDashBoard,
    /// <summary>마이클럽-공식챔피언십 진행 안내 (대시보드) 자동팝업 조건일</summary>
    IgnoreAutoOpenDashBoardDate,
    /// <summary>공식경기 배속 진입 여부.</summary>
    Ingame_Speed_3X,
    /// <summary>신규 유저 가이드 완료 여부.</summary>
    FirstTutorialComplete,

    /// <summary>
    /// This is a sentinel, not a setting. Its value equals the number of members above it, 68 here.
    /// New keys go above it so existing ones keep their numbers.
    /// </summary>
    SettingType_Max
}
