/// <summary>
/// Registers game data table singletons with the shared TableManager.Inst, grouped by feature, and
/// defines a small record for match tutorial steps. Each On...TBLs method in TableRegister passes a
/// fixed list of table Inst objects to TableManager.Inst.Register, one call per table, in source
/// order. There is no state of its own and no check on which groups were already registered, so
/// callers decide which groups to register and when. MatchTutorialData is a plain holder of public
/// fields with two read-only flags derived from its playType and inPlayType integers.
/// </summary>
static public class TableRegister
{
	/// <summary>
	/// Registers the tables not tied to a single mode: text styling, string tables, item, shop,
	/// message, mail, player card and asset bundle definitions. It makes 31 Register calls and
	/// returns nothing.
	/// </summary>
	static public void OnCommonTBLs()
	{
		// Every line follows the same pattern: the table's static Inst is handed to the one
		// TableManager.Inst, so this method relies on both singletons being reachable when it
		// runs.
		TableManager.Inst.Register(ContentsColorTBL.Inst);
		TableManager.Inst.Register(ContentsShadowTBL.Inst);
		TableManager.Inst.Register(ContentsGradientTBL.Inst);
		TableManager.Inst.Register(ContentsOutLineTBL.Inst);
		TableManager.Inst.Register(TextUIEffectTBL.Inst);
		TableManager.Inst.Register(StringTBL.Inst);
		TableManager.Inst.Register(StringPlayerTBL.Inst);
		TableManager.Inst.Register(StringTipTBL.Inst);
		TableManager.Inst.Register(CommonSlangTBL.Inst);																
		TableManager.Inst.Register(ServerAlertStringTBL.Inst);
		TableManager.Inst.Register(ItemTBL.Inst);
		TableManager.Inst.Register(CommonBroadCastTBL.Inst);
		TableManager.Inst.Register(CommonMessageTBL.Inst);
		TableManager.Inst.Register(CommonMailTypeTBL.Inst);		
		TableManager.Inst.Register(LoginAccountSelectTBL.Inst);		
		TableManager.Inst.Register(PlayerDefineClassTBL.Inst);
		TableManager.Inst.Register(PlayerDefineKindTBL.Inst);
		TableManager.Inst.Register(PlayerCardResouceTBL.Inst);
		TableManager.Inst.Register(PlayerCardConditionResourceTBL.Inst);
		TableManager.Inst.Register(PlayerExpTBL.Inst);
		TableManager.Inst.Register(PlayerCardEffectTBL.Inst);
		TableManager.Inst.Register(ShopIntroTBL.Inst);
		TableManager.Inst.Register(ShopTagTBL.Inst);
		TableManager.Inst.Register(ShopKindTBL.Inst);
		TableManager.Inst.Register(ShopCategoryTBL.Inst);
		TableManager.Inst.Register(ItemKindTBL.Inst);
		TableManager.Inst.Register(ItemCategoryTBL.Inst);
		TableManager.Inst.Register(FriendDefineTBL.Inst);
		TableManager.Inst.Register(ConditionCommonDefineTBL.Inst);
		TableManager.Inst.Register(AssetBundleLoadTBL.Inst);
		TableManager.Inst.Register(TutorialGuidStringTBL.Inst);
	}

	/// <summary>
	/// Registers account-side tables such as user level, skin lists, emblem lists, settings, the
	/// new-account gift and the mastery tables.
	/// </summary>
	static public void OnAccountTBLs()
	{
		TableManager.Inst.Register(UserLevelTBL.Inst);
		TableManager.Inst.Register(UserSkinListTBL.Inst);
		TableManager.Inst.Register(UserSkinTimeTBL.Inst);
		TableManager.Inst.Register(UserEmblemListTBL.Inst);
		TableManager.Inst.Register(UserSettingTeamTBL.Inst);
		TableManager.Inst.Register(UserSettingDefineTBL.Inst);
		TableManager.Inst.Register(NewAccountCreateGiftTBL.Inst);
		// The four UserMastery tables are registered one after another, ending with the reset
		// table.
		TableManager.Inst.Register(UserMasteryListTBL.Inst);
		TableManager.Inst.Register(UserMasterySkillTBL.Inst);
		TableManager.Inst.Register(UserMasteryStepTBL.Inst);
		TableManager.Inst.Register(UserMasteryResetTBL.Inst);
	}

	/// <summary>
	/// Registers the quick match tables: teams and lineups, event teams, schedule, option lists,
	/// uniforms, player info and statistics.
	/// </summary>
	static public void OnQuickMatchTBLs()
	{
		TableManager.Inst.Register(QuickMatchTeamTBL.Inst);
		TableManager.Inst.Register(QuickMatchTeamLineupTBL.Inst);
		TableManager.Inst.Register(QuickMatchEventTeamTBL.Inst);
		TableManager.Inst.Register(QuickMatchEventTeamLineupTBL.Inst);
		TableManager.Inst.Register(QuickMatchScheduleTBL.Inst);		
		// The option tables (default, play type, weather, time, stadium) are registered as a run
		// after the common define table.
		TableManager.Inst.Register(QuickMatchCommonDefineTBL.Inst);
		TableManager.Inst.Register(QuickMatchDefaultOptionTBL.Inst);
		TableManager.Inst.Register(QuickMatchPlayTypeOptionTBL.Inst);
		TableManager.Inst.Register(QuickMatchWeatherOptionTBL.Inst);
		TableManager.Inst.Register(QuickMatchTimeOptionTBL.Inst);
		TableManager.Inst.Register(QuickMatchStadiumOptionTBL.Inst);
		TableManager.Inst.Register(QuickMatchTeamUniformListTBL.Inst);
		TableManager.Inst.Register(QuickMatchPlayerinfoTBL.Inst);
		TableManager.Inst.Register(QuickMatchStatisticsTBL.Inst);
	}

	/// <summary>
	/// Registers the MyClub tables and also the Season tables further down. Calling this method is
	/// the only way in this class to register the Season tables.
	/// </summary>
	static public void OnMyClubTBLs()
	{
		TableManager.Inst.Register(MyClubCommonDefineTBL.Inst);
		TableManager.Inst.Register(MyClubLineupDefineTBL.Inst);
		TableManager.Inst.Register(MyClubCreateTeamTBL.Inst);
		TableManager.Inst.Register(MyClubCreateTeamLineupTBL.Inst);
		TableManager.Inst.Register(MyClubTeamResourceTBL.Inst);
		TableManager.Inst.Register(MyClubPlacementMatchTeamTBL.Inst);
		// Five MyClubHeadCoach tables follow in sequence: kind, cost, effect, stat and grade.
		TableManager.Inst.Register(MyClubHeadCoachKindTBL.Inst);
		TableManager.Inst.Register(MyClubHeadCoachCostTBL.Inst);
		TableManager.Inst.Register(MyClubHeadCoachEffectTBL.Inst);
		TableManager.Inst.Register(MyClubHeadCoachStatTBL.Inst);
		TableManager.Inst.Register(MyClubHeadCoachGradeTBL.Inst);
		TableManager.Inst.Register(MyClubUniformPatchEffectTBL.Inst);
		TableManager.Inst.Register(MyClubUniformPatchStatTBL.Inst);
		TableManager.Inst.Register(MyClubStaffConstTBL.Inst);
		TableManager.Inst.Register(MyClubInventoryTBL.Inst);
		TableManager.Inst.Register(MyClubEXPIncreaseTBL.Inst);
		TableManager.Inst.Register(MyClubInjuryRecoveryProbTBL.Inst);		
		TableManager.Inst.Register(MyClubTrainerTBL.Inst);
		TableManager.Inst.Register(MyClubTutoringTBL.Inst);
		TableManager.Inst.Register(MyClubPlayerSkillListTBL.Inst);
		TableManager.Inst.Register(MyClubMentoringTBL.Inst);
		TableManager.Inst.Register(PlayerMyClubTBL.Inst);
		TableManager.Inst.Register(MyClubPlayerPromteDefineTBL.Inst);
		TableManager.Inst.Register(MyClubPromoteTBL.Inst);
		TableManager.Inst.Register(MyClubTrainingTBL.Inst);
		TableManager.Inst.Register(MyClubTrainingStatTBL.Inst);
		TableManager.Inst.Register(MyClubCardTreeTBL.Inst);
		TableManager.Inst.Register(MyClubHeadCoachCardResouceTBL.Inst);
		TableManager.Inst.Register(MyClubPointChangeTBL.Inst);
		TableManager.Inst.Register(MyClubVersusGradePointTBL.Inst);
		TableManager.Inst.Register(MyClubVersusKindInningTBL.Inst);
		TableManager.Inst.Register(MyClubVersusWeeklyResultGradeTBL.Inst);
		TableManager.Inst.Register(MyClubVersusWeeklyResultRankTBL.Inst);
		TableManager.Inst.Register(MyClubFarmPlayerSlotTBL.Inst);
		TableManager.Inst.Register(MyClubFarmPlayerProbTBL.Inst);
		// The MyClubAuction block covers search, team search, base prices, register commission,
		// kind search and hot issue tables.
		TableManager.Inst.Register(MyClubAuctionSearchTBL.Inst);
		TableManager.Inst.Register(MyClubAuctionTeamSearchTBL.Inst);
		TableManager.Inst.Register(MyClubAuctionSkillBasicPriceTBL.Inst);
		TableManager.Inst.Register(MyClubAuctionBasicPriceTBL.Inst);
		TableManager.Inst.Register(MyClubAuctionRegisterCommissionTBL.Inst);
		TableManager.Inst.Register(MyClubAuctionKindSearchTBL.Inst);
		TableManager.Inst.Register(MyClubAuctionHotIssueScheduleTBL.Inst);
		TableManager.Inst.Register(MyClubAuctionHotIssueTypeTBL.Inst);
		TableManager.Inst.Register(MyClubCombinationOptionTBL.Inst);
		TableManager.Inst.Register(MyClubPlayerKindCombinatePointTBL.Inst);
		TableManager.Inst.Register(MyClubTrainingCombinatePointTBL.Inst);
		TableManager.Inst.Register(MyClubCombinatePlayerKindProbTBL.Inst);
		TableManager.Inst.Register(MyClubSpecialCombinateProbTBL.Inst);
		// The Season tables are registered here inside the MyClub group, not in a method of their
		// own, so they are present only after OnMyClubTBLs has run.
		TableManager.Inst.Register(SeasonDefineTBL.Inst);
		TableManager.Inst.Register(SeasonSpecTBL.Inst);
		TableManager.Inst.Register(SeasonPostSeasonTBL.Inst);
		TableManager.Inst.Register(SeasonSettingDifficultTBL.Inst);
		TableManager.Inst.Register(SeasonGameRewardTBL.Inst);
		TableManager.Inst.Register(SeasonPlayerRewardTBL.Inst);
		TableManager.Inst.Register(SeasonPennantRaceRewardTBL.Inst);
		TableManager.Inst.Register(SeasonPostSeasonRewardTBL.Inst);
		TableManager.Inst.Register(SeasonAwardPointFielderTBL.Inst);
		TableManager.Inst.Register(SeasonAwardPointStarterTBL.Inst);
		TableManager.Inst.Register(SeasonAwardPointRelieferTBL.Inst);
		TableManager.Inst.Register(SeasonHomerunDefineTBL.Inst);
		TableManager.Inst.Register(SeasonHomerunTournamentTBL.Inst);
		TableManager.Inst.Register(SeasonAllStarDefineTBL.Inst);
		TableManager.Inst.Register(SeasonGameMvpPointTBL.Inst);
	}
	
	/// <summary>
	/// Contains no Register calls; calling it registers no tables and has no effect.
	/// </summary>
	static public void OnGameModeCommonTBLs()
	{
	}

	/// <summary>
	/// Registers exactly two tables, the today's keyword table and the keyword list table.
	/// </summary>
	static public void OnContentsMatchTBLs()
	{
		TableManager.Inst.Register(TodaysKeywordTBL.Inst);
		TableManager.Inst.Register(KeywordListTBL.Inst);
	}

	/// <summary>
	/// Registers the League tables. Many of them share suffixes with the Season tables in
	/// OnMyClubTBLs (Spec, PostSeason, AwardPoint, Homerun, AllStar, GameMvpPoint), but the two
	/// groups are separate types registered by separate methods.
	/// </summary>
	static public void OnLeagueTBLs()
	{
		TableManager.Inst.Register(LeagueTeamListTBL.Inst);
		TableManager.Inst.Register(LeagueLineupTBL.Inst);
		TableManager.Inst.Register(LeagueFarmPlayerTBL.Inst);		
		TableManager.Inst.Register(LeagueSpecTBL.Inst);
		TableManager.Inst.Register(LeaguePostSeasonTBL.Inst);
		TableManager.Inst.Register(LeagueSettingDifficultTBL.Inst);
		TableManager.Inst.Register(LeaguePlayerRewardTBL.Inst);
		TableManager.Inst.Register(LeaguePennantRaceRewardTBL.Inst);
		TableManager.Inst.Register(LeagueAwardPointFielderTBL.Inst);
		TableManager.Inst.Register(LeagueAwardPointStarterTBL.Inst);
		TableManager.Inst.Register(LeagueAwardPointRelieferTBL.Inst);
		TableManager.Inst.Register(LeagueHomerunDefineTBL.Inst);
		TableManager.Inst.Register(LeagueHomerunTournamentTBL.Inst);
		TableManager.Inst.Register(LeagueAllStarDefineTBL.Inst);
		TableManager.Inst.Register(LeagueGameMvpPointTBL.Inst);
		TableManager.Inst.Register(LeaguePlayerinfoTBL.Inst);
	}

	/// <summary>
	/// Registers the mission and achievement tables in four blocks separated by blank lines: daily
	/// missions, game play and grow missions with their rewards, achievements, and the MissionHof
	/// table.
	/// </summary>
	static public void OnMissionTBLs()
	{
		TableManager.Inst.Register(MissionDailyTBL.Inst);
		TableManager.Inst.Register(MissionDailyChangeTBL.Inst);
		TableManager.Inst.Register(MissionDailyRewardTBL.Inst);

		// Second block: game play, grow group, grow and mission reward tables.
		TableManager.Inst.Register(MissionGamePlayTBL.Inst);
		TableManager.Inst.Register(MissionGrowGroupTBL.Inst);
		TableManager.Inst.Register(MissionGrowTBL.Inst);
		TableManager.Inst.Register(MissionRewardTBL.Inst);

		// Third block: achievement category, reward and the achievement table itself.
		TableManager.Inst.Register(AchievementCategoryTBL.Inst);
		TableManager.Inst.Register(AchievementRewardTBL.Inst);
		TableManager.Inst.Register(AchievementTBL.Inst);

		// Registered alone as the last call of this method.
		TableManager.Inst.Register(MissionHofTBL.Inst);
	}

	/// <summary>
	/// Registers the championship tables: define, option lists, custom result rank, join and lineup
	/// conditions, set-up teams and lineups, and the make-up player list.
	/// </summary>
	static public void OnChampionshipTBLs()
	{
		TableManager.Inst.Register(ChampionshipDefineTBL.Inst);
		TableManager.Inst.Register(ChampionshipDefaultOptionTBL.Inst);
		TableManager.Inst.Register(ChampionshipInningOptionTBL.Inst);
		TableManager.Inst.Register(ChampionshipEntryOptionTBL.Inst);
		TableManager.Inst.Register(ChampionshipCostOptionTBL.Inst);		
		TableManager.Inst.Register(ChampionshipCustomResultRankTBL.Inst);		
		TableManager.Inst.Register(ChampionshipPlayerTypeOptionTBL.Inst);
		TableManager.Inst.Register(ChampionshipUserJoinConditionTBL.Inst);
		TableManager.Inst.Register(ChampionshipLineupConditionTBL.Inst);
		TableManager.Inst.Register(ChampionshipSetUpTeamTBL.Inst);
		TableManager.Inst.Register(ChampionshipSetUpTeamLineupTBL.Inst);
		TableManager.Inst.Register(ChampionshipMakeUpPlayerListTBL.Inst);
	}

	/// <summary>
	/// Registers the challenge tables: content lists and attributes, achievement, rank and match
	/// rewards, UI settings, stages, tie break tables and recommended and opponent teams.
	/// </summary>
	static public void OnChallengeTBLs()
	{
		TableManager.Inst.Register(ChallengeContentListTBL.Inst);
		TableManager.Inst.Register(ChallengeContentAttributeTBL.Inst);
		TableManager.Inst.Register(ChallengeAchievementRewardTBL.Inst);
		TableManager.Inst.Register(ChallengeRankRewardTBL.Inst);
		TableManager.Inst.Register(ChallengeMatchRewardTBL.Inst);
		TableManager.Inst.Register(ChallengeDefineTBL.Inst);
		TableManager.Inst.Register(ChallengeUISettingTBL.Inst);
		TableManager.Inst.Register(ChallengeContentStageTBL.Inst);
		TableManager.Inst.Register(ChallengeAchievementStringTBL.Inst);
		TableManager.Inst.Register(ChallengeTieBreakTBL.Inst);
		TableManager.Inst.Register(ChallengeRecommendTeamTBL.Inst);
		TableManager.Inst.Register(ChallengeOpponentTeamTBL.Inst);
		TableManager.Inst.Register(ChallengeTieBreakLineupTBL.Inst);
	}

	/// <summary>
	/// Registers a single table, MatchTutorialTBL.
	/// </summary>
	static public void OnTutorialTBLs()
	{
		TableManager.Inst.Register(MatchTutorialTBL.Inst);
	}

	/// <summary>
	/// Registers the TodayMode tables: pick points and rewards, weekly schedule, define, and the
	/// live predict lineup, team lineup and reward tables.
	/// </summary>
	static public void OnTodayModeTBLS()
	{
		TableManager.Inst.Register(TodayModePickPointTBL.Inst);
		TableManager.Inst.Register(TodayModePickRewardTBL.Inst);
		TableManager.Inst.Register(TodayModeWeeklyScheduleTBL.Inst);		
		TableManager.Inst.Register(TodayModeDefineTBL.Inst);
		TableManager.Inst.Register(TodayModeLivePredictLineUpTBL.Inst);
		TableManager.Inst.Register(TodayModeLivePredictTeamLineUpTBL.Inst);
		TableManager.Inst.Register(TodayModeLivePredictRewardTBL.Inst);
	}

	/// <summary>
	/// Registers the tables used by the match itself, with 101 Register calls in total: ball, team,
	/// uniform and player data, stat corrections, AI constants, defense formations, runner motion,
	/// camera, sound, commentary, stadium, shader and parts tables, then the motion and physics
	/// tables at the end.
	/// </summary>
	static public void OnMatchTBLs()
	{
		TableManager.Inst.Register(BallDataTBL.Inst);
		TableManager.Inst.Register(TeamGroupTBL.Inst);
		TableManager.Inst.Register(TeamResourceTBL.Inst);
		TableManager.Inst.Register(TeamColorTBL.Inst);
		TableManager.Inst.Register(TeamUniformTBL.Inst);
		TableManager.Inst.Register(UniformListTBL.Inst);
		TableManager.Inst.Register(TeamDivisionTBL.Inst);
		TableManager.Inst.Register(TeamListTBL.Inst);
		TableManager.Inst.Register(PatchListTBL.Inst);
		TableManager.Inst.Register(PlayerTBL.Inst);
		TableManager.Inst.Register(PlayerBallStatTBL.Inst);
		TableManager.Inst.Register(PlayerBaseRecordTBL.Inst);
		TableManager.Inst.Register(PlayerStatTBL.Inst);
		TableManager.Inst.Register(PlayerPositionTBL.Inst);
		TableManager.Inst.Register(PlayerReportBatterTBL.Inst);
		TableManager.Inst.Register(PlayerReportPitcherTBL.Inst);
		TableManager.Inst.Register(PlayerConditionTBL.Inst);
		TableManager.Inst.Register(PlayerDefinePitchTBL.Inst);
		TableManager.Inst.Register(PlayerDefinePositionIdTBL.Inst);
		TableManager.Inst.Register(PlayerDefinePartsItemTBL.Inst);
		TableManager.Inst.Register(PlayerDefineTendencyTBL.Inst);
		TableManager.Inst.Register(PlayerDefinePositionGradeTBL.Inst);		
		TableManager.Inst.Register(PartsItemTBL.Inst);				
		// From here to AddDefenderTBL the Default and Add tables are registered in pairs: pitcher,
		// batter, then defender.
		TableManager.Inst.Register(DefaultCommonTBL.Inst);
		TableManager.Inst.Register(ConditionBuffTBL.Inst);
		TableManager.Inst.Register(CorrectionStatValueTBL.Inst);
		TableManager.Inst.Register(CorrectionStatVSTBL.Inst);
		TableManager.Inst.Register(DefaultPitcherTBL.Inst);
		TableManager.Inst.Register(AddPitcherTBL.Inst);
		TableManager.Inst.Register(DefaultBatterTBL.Inst);
		TableManager.Inst.Register(AddBatterTBL.Inst);
		TableManager.Inst.Register(DefaultDefenderTBL.Inst);
		TableManager.Inst.Register(AddDefenderTBL.Inst);		
		// AI tables come in a run here, with DefenseFormationTBL and AutoDefenseFormationTBL
		// placed between the constant tables and AIRunnerConditionTBL.
		TableManager.Inst.Register(AISimulationDataTBL.Inst);
		TableManager.Inst.Register(AIDefenseConstTBL.Inst);
		TableManager.Inst.Register(AIPlayerChangeConstTBL.Inst);
		TableManager.Inst.Register(AIBatterChangeConstTBL.Inst);
		TableManager.Inst.Register(AIRunnerChangeConstTBL.Inst);
		TableManager.Inst.Register(AIDefenseChangeConstTBL.Inst);
		TableManager.Inst.Register(DefenseFormationTBL.Inst);
		TableManager.Inst.Register(AutoDefenseFormationTBL.Inst);
		TableManager.Inst.Register(AIRunnerConditionTBL.Inst);
		TableManager.Inst.Register(AISituationTBL.Inst);
		TableManager.Inst.Register(RunnerMotionConstTBL.Inst);
		TableManager.Inst.Register(DefaultRunnerConstTBL.Inst);
		TableManager.Inst.Register(AddRunnerConstTBL.Inst);
		TableManager.Inst.Register(PlayerScaleTBL.Inst);		
		TableManager.Inst.Register(CameraDataTBL.Inst);
		TableManager.Inst.Register(IngameCommonTBL.Inst);
		TableManager.Inst.Register(GlobalConstTBL.Inst);
		TableManager.Inst.Register(GameConfigTBL.Inst);
		TableManager.Inst.Register(PatternHitTBL.Inst);
		TableManager.Inst.Register(GameSpeedTBL.Inst);
		TableManager.Inst.Register(IngameDirectionInfoTBL.Inst);
		TableManager.Inst.Register(HighlightDefineTBL.Inst);
		TableManager.Inst.Register(HighlightHomerunDefineTBL.Inst);
		TableManager.Inst.Register(HighlightDefenseTBL.Inst);		
		TableManager.Inst.Register(SoundGroupTBL.Inst);
		TableManager.Inst.Register(SoundListTBL.Inst);
		TableManager.Inst.Register(CommentatorTBL.Inst);
		TableManager.Inst.Register(CommentatorListTBL.Inst);
		TableManager.Inst.Register(PlayTypeSettingTBL.Inst);
		TableManager.Inst.Register(WeatherSettingTBL.Inst);
		TableManager.Inst.Register(TimeSettingTBL.Inst);
		TableManager.Inst.Register(ShaderPropertyTBL.Inst);
		TableManager.Inst.Register(InGameColorTBL.Inst);
		TableManager.Inst.Register(PartsMaterialTBL.Inst);
		// The Stadium tables (light, emission, shadow, material, config and the stadium table) are
		// registered together.
		TableManager.Inst.Register(StadiumLightTBL.Inst);
		TableManager.Inst.Register(StadiumEmissionTBL.Inst);
		TableManager.Inst.Register(StadiumShadowTBL.Inst);
		TableManager.Inst.Register(StadiumMaterialTBL.Inst);		
		TableManager.Inst.Register(StadiumConfigTBL.Inst);		
		TableManager.Inst.Register(StadiumTBL.Inst);		
		TableManager.Inst.Register(IngameDirectionConstTBL.Inst);		
		TableManager.Inst.Register(IngameDirectionConditionTBL.Inst);
		TableManager.Inst.Register(ShaderTBL.Inst);	
		TableManager.Inst.Register(AnimationShadowTBL.Inst);
		TableManager.Inst.Register(PlayerPartsTBL.Inst);
		TableManager.Inst.Register(TeamPartsTBL.Inst);

		// Registered on its own between the parts tables and the catch motion tables.
		TableManager.Inst.Register(SliceBattedBallTBL.Inst);

		//Catch Motion
		TableManager.Inst.Register(DHitCatchMotion_Easy_GroundTBL.Inst);
		// Continues the DHitCatchMotion tables, grouped by the Easy, Tough and Dynamic names and
		// the Fence_Play and Line_Drive names, ending with DHitCatchMotionInfoTBL.
		TableManager.Inst.Register(DHitCatchMotion_Easy_High_FlyTBL.Inst);
		TableManager.Inst.Register(DHitCatchMotion_Easy_WaistTBL.Inst);
		TableManager.Inst.Register(DHitCatchMotion_Easy_HeightTBL.Inst);
		TableManager.Inst.Register(DHitCatchMotion_Tough_GroundTBL.Inst);
		TableManager.Inst.Register(DHitCatchMotion_Tough_WaistTBL.Inst);
		TableManager.Inst.Register(DHitCatchMotion_Tough_HeightTBL.Inst);
		TableManager.Inst.Register(DHitCatchMotion_Dynamic_GroundTBL.Inst);
		TableManager.Inst.Register(DHitCatchMotion_Fence_PlayTBL.Inst);
		TableManager.Inst.Register(DHitCatchMotion_Line_DriveTBL.Inst);
		TableManager.Inst.Register(DHitCatchMotionInfoTBL.Inst);

		// Throw motion tables: the condition table and then the info table.
		TableManager.Inst.Register(DThrowMotionConditionTBL.Inst);
		TableManager.Inst.Register(DThrowMotionInfoTBL.Inst);

		// Throw-catch motion condition and info tables, followed by RunPathTBL in the same block.
		TableManager.Inst.Register(DThrowCatchMotionConditionTBL.Inst);
		TableManager.Inst.Register(DThrowCatchMotionInfoTBL.Inst);
		TableManager.Inst.Register(RunPathTBL.Inst);

		// Final block of this method, covering ball physics constants, hit camera movement, two
		// user kind tables and pitch motion points.
		TableManager.Inst.Register(BallPhysicsConstantsTBL.Inst);
		TableManager.Inst.Register(HitCameraMovementTBL.Inst);
		// UserEmblemKindTBL and UserSkinKindTBL are registered in the match group, while
		// UserEmblemListTBL and UserSkinListTBL are registered in OnAccountTBLs.
		TableManager.Inst.Register(UserEmblemKindTBL.Inst);
		TableManager.Inst.Register(UserSkinKindTBL.Inst);
		TableManager.Inst.Register(MotionPitchPointTBL.Inst);
	}
}

/// <summary>
/// Holds one match tutorial entry as public fields. It has no validation, so any int value is
/// accepted for every numeric field.
/// </summary>
public class MatchTutorialData
{
	/// <summary>
	/// Derived from playType alone and not stored, so it always reflects the current playType.
	/// </summary>
	public bool isAttack
	{
		get
		{
			// True when playType is zero or negative, false when positive. For example, playType 0
			// or -1 gives true and playType 1 gives false.
			return 0 < playType ? false : true;
		}
	}
	public int tID;

	/// <summary>
	/// Neither group nor order is read by anything in this class.
	/// </summary>
	public int group;

	public int order;

	/// <summary>
	/// Match.GameStateType is an enum declared outside this document. A freshly constructed object
	/// holds its zero value.
	/// </summary>
	public Match.GameStateType gameStateType;

	/// <summary>
	/// The only input to isAttack.
	/// </summary>
	public int playType;

	/// <summary>
	/// The only input to isInPlay. It is independent of playType, so both flags can be true at
	/// once.
	/// </summary>
	public int inPlayType;

	public int condition;

	/// <summary>
	/// Like isAttack, computed on every read from inPlayType.
	/// </summary>
	public bool isInPlay
	{
		get
		{
			// True only when inPlayType is strictly positive. For example, 1 gives true and 0 or
			// -2 gives false.
			return 0 < inPlayType ? true : false;
		}
	}

	/// <summary>
	/// The constructor sets nothing, so every int field starts at 0. With playType 0 and inPlayType
	/// 0, a new object reports isAttack true and isInPlay false until its fields are assigned.
	/// </summary>
	public MatchTutorialData()
	{


	}
} 
