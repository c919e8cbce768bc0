/*
 * Holds the state of one quick-match session: the rule type and mode, the bookmarked team IDs, the
 * match records, the pitcher and batter record lists, the user's per-slot play patterns and
 * records, and the total and personal statistics. The constructor creates empty record lists and
 * fills three fixed slots with zeroed entries. It also starts with the statistics marked as not
 * loaded.
 */
using System.Collections.Generic;
using Match;

public class QuickMatchData
{
	// 유저 투수, 타자 기록
	public Dictionary<UnitEnum.PlayerRecord, List<QuickMatch.TopPlayerData>> topPlayer = null;

	//=============================================
	public PlayRuleType playRuleType = PlayRuleType.Inning9;
	public QuickMatch.Mode playMode;

	public int[] bookmarkTeamTID;
    public QuickMatch.Record[] record;

	public List<PitcherRecord> pitcherRecord;
	public List<BatterRecord> batterRecord;
	public UserPlayPattern[] userPlayPattern;
	public PitcherRecord[] userPitcherRecord;
	public BatterRecord[] userBatterRecord;

	public QuickMatch.Statistic statistic_Total;
	public QuickMatch.Statistic statistic_My;

    public bool isStatisticsDataLoaded;

    public QuickMatchData()
    {
        pitcherRecord = new List<PitcherRecord>();
        batterRecord = new List<BatterRecord>();
        // The user pattern, pitcher and batter arrays share a length of three and are indexed in
        // parallel, so each slot holds an object from construction.
        userPlayPattern = new UserPlayPattern[3];
        for (int i = 0; i < 3; i++)
            userPlayPattern[i] = new UserPlayPattern();
        userPitcherRecord = new PitcherRecord[3];
        for (int i = 0; i < 3; i++)
            userPitcherRecord[i] = new PitcherRecord(0, 0, 0);
        userBatterRecord = new BatterRecord[3];
        for (int i = 0; i < 3; i++)
            userBatterRecord[i] = new BatterRecord(0, 0 ,0);

        isStatisticsDataLoaded = false;
    }
	
}
