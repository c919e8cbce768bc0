/*=========================================================================================================
*
* [설명]
* - 챔피언십 리그전 결과 딤
*
=========================================================================================================*/

using Champ = Championship;
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Lorrotix.UI;
using Manage;

using Net;

/// <summary>
/// Forwards the result page's button presses to the scene that owns it: the help and reward buttons
/// call the matching action, and a press with no action assigned is ignored. OnOKSound only plays
/// the OK sound, and Apply has an empty body.
/// </summary>
public class ChampionshipOfficialResultSceneUI : UIBase
{
	public Action		onOpenHelpPopup;
	public Action		onOpenRewardConfirmPopup;

	// public			func
	#region		==========	SubScene_Func	==========
	public void		Apply()
	{
	}
	#endregion

	#region		==========	UIAction	==========
	public void OnOKSound()
	{
		AppSound.PlayUISound(UIEffectSound.Ok);
	}

	public void OnClickHelpButton()
	{
		if (null != onOpenHelpPopup)			{ onOpenHelpPopup(); }
	}

	public void OnClickRewardConfirmButton()
	{
		if (null != onOpenRewardConfirmPopup)	{ onOpenRewardConfirmPopup(); }
	}
	#endregion
}
