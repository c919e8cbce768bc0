using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One daily mission in the mission list: its number, title, progress and rewards, with a button
/// that goes to the mission's scene or takes its reward, shut once the reward is taken.
/// </summary>
public class DailyMissionSlotUI : UIBase
{
	[SerializeField] Text text_No = null;
	[SerializeField] Text text_Title = null;
	[SerializeField] Text text_Desc = null;
	[SerializeField] Text text_Progress = null;
	[SerializeField] Slider slider_Progress = null;
	[SerializeField] Text text_Reward = null;
	[SerializeField] Button button_Action = null;

	DailyMission.Item mission;
	Action<DailyMission.Item> onInteract;

	/// <summary>
	/// The button hands the mission to onInteract, which moves to its scene or asks for its reward
	/// through onReceiveReward.
	/// </summary>
	public void Apply(DailyMission.Item mission, int slotOrderNum, Action<DailyMission.Item> onInteract, Action<List<int>> onReceiveReward)
	{
		this.mission = mission;
		this.onInteract = onInteract;

		MissionTBLData data = mission.missionTBLData;
		UIUtil.SetText(text_No, slotOrderNum.ToString());
		UIUtil.SetText(text_Title, (null == data) ? string.Empty : Manage.Utility.GetString(data.titleID));
		UIUtil.SetText(text_Desc, (null == data) ? string.Empty : Manage.Utility.GetStringFormat(data.detailID, mission.maxClearCount));

		int current = Mathf.Min(mission.curClearCount, mission.maxClearCount);
		UIUtil.SetText(text_Progress, string.Format("{0}/{1}", current, mission.maxClearCount));
		UIUtil.SetSlider(slider_Progress, (0 < mission.maxClearCount) ? (float)current / mission.maxClearCount : 0f);

		List<string> rewards = new List<string>();
		if (null != mission.rewardData)
		{
			foreach (Mission.RewardData.RewardItem item in mission.rewardData.rewardItemList)
				rewards.Add(Items.Utility.GetItemNameWithCount(item.itemTID, item.itemCount));
		}
		UIUtil.SetText(text_Reward, string.Join(", ", rewards));

		UIUtil.SetButtonEnabled(button_Action, DailyMission.Item.State.Completed != mission.missionState);
		UIUtil.SetButtonAction(button_Action, OnClickAction);
	}

	public void OnClickAction()
	{
		if (null != mission && null != onInteract)
			onInteract(mission);
	}
}
