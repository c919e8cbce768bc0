/*=========================================================================================================
*
* [설명]
* - 챔피언십 자유전 메치 정보 아이탬
*
=========================================================================================================*/

using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Lorrotix.UI;
using Manage;

/// <summary>
/// Holds the serialized references for one championship match row: a background, the opponent's
/// emblem, win, lose and draw markers, and score and opponent-name labels. Apply takes a
/// Championship.RoundMatch, but its body sets none of these, so calling it leaves the row as it was
/// authored.
/// </summary>
public class ChampionshipOfficialMatchItemUI : UIBase
{
	[SerializeField]	Unit.UnitStringUI				unit_Strings;

	[SerializeField]	UISprite				sprite_BG;
	[SerializeField]	UISprite				sprite_EnemyEmblem;
	[SerializeField]	UISprite				sprite_Win;
	[SerializeField]	UISprite				sprite_Lose;
	[SerializeField]	UISprite				sprite_Draw;

	[SerializeField]	UILabel					label_Score;
	[SerializeField]	UILabel					label_EnmeyName;

	// public			func
	#region		==========	UserRank_Func	==========
	public void		Apply( Championship.RoundMatch match )
	{
	}
	#endregion
}
