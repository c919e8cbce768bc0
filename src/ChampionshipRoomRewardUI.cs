/*
 * Previews the rewards of a championship room from the championship manager's current room info.
 * Refresh reads the mode, reward table ID and member counts, then places the member bar on a
 * 0-to-max scale. If the room is below its minimum member count, it shows the empty group and
 * stops. Otherwise it fills up to three reward slots by looking up the winner, second and
 * round-of-4 rewards for the current member count. Apply is simply Refresh, and Init sets the
 * fixed labels once.
 */
using EventMode.Championship;
using UnityEngine;
using UnityEngine.UI;

public class ChampionshipRoomRewardUI : UIBase
{
    [SerializeField] Unit.UnitStringUI unit_Strings;

    [SerializeField] GameObject go_EmptyGroup;      // 참가인원 비어있을 때

    [SerializeField] GameObject go_MainGroup;       // 참가인원 있을 때.

    [SerializeField] Unit.UnitItemUI[] unit_RewardItems;

    [SerializeField] UnityEngine.UI.Slider slider_Count;

    [SerializeField] UnityEngine.UI.Slider slider_MinCount;

    [SerializeField] UnityEngine.UI.Slider slider_MaxCount;



    private EventModeManager eventModeMgr { get { return Singleton<EventModeManager>.Inst; } }
    private EventMode.ChampionshipManager champMgr { get { return eventModeMgr.champMgr; } }

    /// <summary>
    /// Labels are fixed text IDs, so they are set once here instead of on every Refresh.
    /// </summary>
    public override void Init()
    {
        base.Init();
        InitString();
    }

	public void Apply()
    {
        Refresh();
    }

    public void Refresh()
    {
        // With no room info nothing is redrawn, so the panel keeps whatever it showed last.
        if (champMgr.roomInfo == null)
            return;

        ChampMode champMode = champMgr.roomInfo.champType;
        int rewardTableID = champMgr.roomInfo.roomSetInfo.costOptionTID;
        int curMemberCount = champMgr.curMemberCount;
        int minMemberCount = champMgr.roomInfo.minMemberCount;
        int maxMemberCount = champMgr.roomInfo.maxMemberCount;

        // The bar is set before the minimum check so that a room still short of members shows its
        // progress. For example, cur 3, min 4, max 8 gives a count bar at 3/8 and a minimum marker
        // at 4/8, and then the empty group is shown.
        SetRewardBar(curMemberCount, minMemberCount, maxMemberCount);

        if (curMemberCount < minMemberCount)
		{
            UIUtil.SetActive(go_EmptyGroup, true);
            UIUtil.SetActive(go_MainGroup, false);
            return;
        }
        else 
        {
            UIUtil.SetActive(go_EmptyGroup, false);
            UIUtil.SetActive(go_MainGroup, true);
        }

        // The lookup uses the current member count, so the previewed rewards can change as members
        // join. Slot 0 is the winner, slot 1 is second and slot 2 is round of 4.
        SetRewardItems(0, ChampionshipCustomResultRankTBL.GetData((int)champMode, rewardTableID, curMemberCount, ChampionshipCustomResultRankData.RankType.Winner));
        SetRewardItems(1, ChampionshipCustomResultRankTBL.GetData((int)champMode, rewardTableID, curMemberCount, ChampionshipCustomResultRankData.RankType.Second));
        SetRewardItems(2, ChampionshipCustomResultRankTBL.GetData((int)champMode, rewardTableID, curMemberCount, ChampionshipCustomResultRankData.RankType.Roundof4));
    }

    private void InitString()
    {
        Unit.UnitStringUI.Set(unit_Strings, 0, 950021);
        Unit.UnitStringUI.Set(unit_Strings, 1, 950025);
        Unit.UnitStringUI.Set(unit_Strings, 2, 950026);
        Unit.UnitStringUI.Set(unit_Strings, 3, 950027);
        Unit.UnitStringUI.Set(unit_Strings, 4, 950028);
        Unit.UnitStringUI.Set(unit_Strings, 5, 950080);
    }

    private void SetRewardItems(int index, ChampionshipCustomResultRankData data)
    {
        // An out-of-range or unassigned slot is skipped silently, so a layout with fewer than
        // three item views still works.
        if (unit_RewardItems.Length <= index || null == unit_RewardItems[index])
            return;

        // A missing row or a non-positive item TID shows the placeholder text instead of an item.
        if (data == null || data.rewardItemTID <= 0)
		{
            unit_RewardItems[index].SetEmpty(Manage.Utility.GetString(950043));
            return;
        }

        unit_RewardItems[index].Apply(data.rewardItemTID, data.rewardItemCount, Unit.UnitItemUI.NameType.NAMExCOUNT);
    }

    private void SetRewardBar(int curMember, int minMember, int maxMember)
    {
        // All three sliders share the range 0 to maxMember, so their positions can be compared
        // directly along one bar.
        UIUtil.SetSlider(slider_Count,      curMember,  0, maxMember);
        UIUtil.SetSlider(slider_MinCount,   minMember,  0, maxMember);
        UIUtil.SetSlider(slider_MaxCount,   maxMember,  0, maxMember);
    }
}
