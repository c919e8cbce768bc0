/*
 * Fills one side of the match start screen from a Match.TeamInfo. It sets the starting pitcher
 * card, team mark, team name and two caller-supplied data lines. It also sets the user emblem
 * looked up by userEmblemTID and a caller-supplied emblem sprite that can be hidden. A null team
 * leaves the panel unchanged, and any widget not wired in the inspector is skipped.
 */
using UnityEngine;

using Unit;
using Lorrotix.UI;

public class MatchStartTeamUI : UIBase
{
	[SerializeField] UnitCardUI unit_CardUI = null;
	[SerializeField] UnitTeamUI unit_TeamUI = null;
	[SerializeField] UILabel text_UserName = null;
	[SerializeField] UISprite image_Emblem = null;
	[SerializeField] UISprite image_UserEmblem = null;
	[SerializeField] UILabel text_TopData = null;
	[SerializeField] UILabel text_BotData = null;

	public void Apply(Match.TeamInfo team, string topData, string botData, Sprite emblemSprite, bool activeEmblem)
	{
		if (team == null)
		{
			return;
		}

		if (null != unit_CardUI)
		{
			unit_CardUI.Apply(team.startPitcher, true);
		}

		if (null != unit_TeamUI)
		{
			unit_TeamUI.Apply(team.teamTID);
		}

		if (null != text_UserName)
		{
			UIUtil.SetText(text_UserName, team.teamName);
		}

		if (null != text_TopData)
		{
			UIUtil.SetText(text_TopData, topData);
		}

		if (null != text_BotData)
		{
			UIUtil.SetText(text_BotData, botData);
		}

		if (null != image_UserEmblem)
		{
			image_UserEmblem.sprite = Manage.Emblem.Utility.GetUserEmblem(team.userEmblemTID);
		}

		if (null != image_Emblem)
		{
			image_Emblem.sprite = emblemSprite;
		}

		if (null != image_Emblem)
		{
			// activeEmblem toggles only the caller-supplied emblem, not the user emblem.
			UIUtil.SetActive(image_Emblem, activeEmblem);
		}
	}
}
