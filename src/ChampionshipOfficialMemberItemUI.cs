/*=========================================================================================================
*
* [설명]
* - 챔피언십 자유전 멤버 정보
*
=========================================================================================================*/

using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Lorrotix.UI;
using Manage;

/// <summary>
/// Shows one member row of the championship standings on top of the base member display. Apply
/// fills in the rank, record and points, and SetBackground alternates the row color.
/// </summary>
public class ChampionshipOfficialMemberItemUI : ChampionshipCustomMemberBaseUI
{
	[SerializeField]	UISprite					image_BG;
	[SerializeField] 	UILabel                     label_Ranking;
	[SerializeField] 	UILabel                     label_Record;
	[SerializeField] 	UILabel                     label_Point;

	#region		==========	ChampinshipCustomMember_Func	==========
	public  void Apply( Championship.User user )
	{
		base.Apply( user );

		// A member with zero or fewer games shows "-" as the rank and the 951017 string with no
		// point value; the record line is filled the same way in both branches.
		if( user.gameCount <= 0 )
		{
			UIUtil.SetText( label_Ranking,		"-");
			UIUtil.SetText( label_Record,		951015, user.gameCount, user.winCount, user.drawCount, user.loseCount);
			UIUtil.SetText( label_Point,		951017 );
		}
		else
		{
			UIUtil.SetText( label_Ranking,		user.tryoutRank.ToString() );
			UIUtil.SetText( label_Record,		951015, user.gameCount, user.winCount, user.drawCount, user.loseCount);
			UIUtil.SetText( label_Point,		951016, user.tryoutPoint );
		}
	}

	public	void	SetBackground( bool bOdd )
	{
		if( null == image_BG )														return;

		// Odd rows get the black color state and even rows get white; nothing happens if there is
		// no background sprite.
		ColorUnit.State colorState					= bOdd == true ? ColorUnit.State.Type_Black : ColorUnit.State.Type_White;
		image_BG.SetColorOption( colorState );
	}
	#endregion
}
