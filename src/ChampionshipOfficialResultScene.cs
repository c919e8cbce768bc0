/*=========================================================================================================
*
* [설명]
* - 챔피언십 리그전 결과 씬
*
=========================================================================================================*/

using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Lorrotix.UI;
using Manage;

/// <summary>
/// Shows the league result page of a championship. Entering activates the result sub-UI, applies
/// it, connects its help and reward buttons to the popup openers, and sets up the top bar with a
/// back handler. Exit releases the sub-UI under the same type it was activated with.
/// </summary>
public class ChampionshipOfficialResultScene : ChampionshipSubScene, IScene
{
	public							ChampionshipOfficialResultScene( ChampionshipScene _scene, Type _type, bool bRootScene, bool bBackScene ) : base( _scene, _type, bRootScene, bBackScene ) {}
	public 	ChampionshipOfficialResultSceneUI subSceneUI { get; private set;}

	public override void	Enter( )					{ base.Enter( ); Initialize( ); }
	public override void	Exit( )						{ if( subSceneUI != null ) { sceneUI.InactiveSubSceneUI<ChampionshipOfficialResultSceneUI>( ChampionshipSceneUI.UIType.OfficialMatchStart ); subSceneUI = null; }
														 base.Exit( ); }
	/// <summary>
	/// The top bar's back handler goes through OnBackInScene to this method, which loads the main
	/// menu and reports the back press as handled.
	/// </summary>
	public override bool	Back( )						{ AppScene.Load( SceneType.MainMenuScene, true );
															return true; }
	public override void	Adjust( )					{ base.Adjust( ); }
	/// <summary>
	/// OnBack acts only when the scene manager handles the press; otherwise it returns false and
	/// the scene stays.
	/// </summary>
	public virtual  bool	OnBack( )					{ if( sceneMgr.OnBack( ) ) { return true; }
														  // 백 버튼은 가만히 두도록 하자.
														  return false; }
	public virtual  bool	OnMove( int subScene, int subTab )				{ return false; }

	private				bool	Initialize()
	{
		// This is activated under OfficialMatchStart and released in Exit under the same type.
		subSceneUI = sceneUI.ActiveSubSceneUI<ChampionshipOfficialResultSceneUI>( ChampionshipSceneUI.UIType.OfficialMatchStart, true );
		if( null != subSceneUI )
		{
			subSceneUI.Apply();
			subSceneUI.onOpenHelpPopup				= OnOpenHelpPopup;
			subSceneUI.onOpenRewardConfirmPopup		= OnOpenRewardConfirmPopup;
		}

		MainTopUI.Active( 951001, OnBackInScene );
		return true;
	}
	
	private				void	OnBackInScene()
	{
		Back();
	}

	private				void	OnOpenHelpPopup()
	{
		ChampionshipOfficialHelpBoxUI.SetInfo setInfo = new ChampionshipOfficialHelpBoxUI.SetInfo();
		// The help popup always opens on its BaseRule tab.
		setInfo.startTab					= ChampionshipOfficialHelpBoxUI.Type.BaseRule;
		ChampionshipOfficialHelpBoxUI.Open(setInfo);
	}

	private				void	OnOpenRewardConfirmPopup()
	{
		ChampionshipOfficialRewardInfoBoxUI.SetInfo setInfo = new ChampionshipOfficialRewardInfoBoxUI.SetInfo();
		// The reward popup is opened with a default SetInfo that has nothing set.
		ChampionshipOfficialRewardInfoBoxUI.Open(setInfo);
	}
}
