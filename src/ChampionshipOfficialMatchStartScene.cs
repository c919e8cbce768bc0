/*=========================================================================================================
*
* [설명]
* - 챔피언십 리그전 매치 시작 정보 페이지
*
=========================================================================================================*/

using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Lorrotix.UI;
using Manage;
using Champ = Championship;

/// <summary>
/// Starts a championship match. Entering resets the start-timer fields, opens the match start
/// sub-UI and hides the top bar and the mission guide. The sub-UI's start action calls
/// OnMatchStart, which switches the game data to the championship mode and loads the play scene
/// behind a loading page. Back and OnBack both leave for the main menu.
/// </summary>
public class ChampionshipOfficialMatchStartScene : ChampionshipSubScene, IScene
{
	bool		isPacketSend;
	float		currStartTime;

	public							ChampionshipOfficialMatchStartScene( ChampionshipScene _scene, Type _type, bool bRootScene, bool bBackScene ) : base( _scene, _type, bRootScene, bBackScene ) {}
	public ChampionshipOfficialMatchStartSceneUI		subSceneUI { get; private set; }

	public override void	Enter( )					{ base.Enter( ); Initialize( ); }
	public override void	Exit( )						{ if( subSceneUI != null ) { 
															// Deactivated under CustomMatchStart, the same type
															// Initialize activates it with, so the two calls
															// must change together.
															sceneUI.InactiveSubSceneUI<ChampionshipOfficialMatchStartSceneUI>( ChampionshipSceneUI.UIType.CustomMatchStart ); subSceneUI = null; } 
															base.Exit( ); }
	public override bool	Back( )						{ AppScene.Load( SceneType.MainMenuScene, false );
															return true;}
	public override void	Adjust( )					{ base.Adjust(  ); }
	public          bool	OnBack( )					{ AppScene.Load( SceneType.MainMenuScene, false );
															return true; }
	public          bool	OnMove( int subScene, int subTab )				{ return false; }

	private				bool	Initialize()
	{
		isPacketSend				= false;
		// Reset on each entry, so a re-entered scene starts again from 5 seconds with no packet
		// marked as sent.
		currStartTime				= 5.0f;

		subSceneUI = sceneUI.ActiveSubSceneUI<ChampionshipOfficialMatchStartSceneUI>( ChampionshipSceneUI.UIType.CustomMatchStart, true );
		if( null != subSceneUI )
		{
			subSceneUI.onMatchStart					= OnMatchStart;
			subSceneUI.Apply(  );
		}

		MainTopUI.Hide();
		MissionGuideUI.Inactive();

		return true;
	}

	private				void	OnMatchStart()
	{
		Debug.LogWarning("=========== OnMatchStart ===========");
		GameData.OnMatchMode( Match.GameMode.Championship, Match.GameSubMode.Championship_Custom );
	
		GameLoadingPageUI.Open();
		AppScene.Load(SceneType.GamePlayScene, false );
	}
}
