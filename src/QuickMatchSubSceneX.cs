/// <summary>
/// Base of the quick match sub-scenes (against the computer, a user or a friend) that
/// QuickMatchSceneX switches between.
/// </summary>
public abstract class QuickMatchSubSceneX : SubScene<QuickMatchSceneX, QuickMatchSubSceneX.Type>
{
	/// <summary>
	/// The value is the sub-scene number AppScene.Load passes (the main menu's entry page + 1).
	/// </summary>
	public enum Type
	{
		None,
		vsCom,
		vsUser,
		vsFriend,
	}

	public QuickMatchSubSceneX(QuickMatchSceneX scene, Type type, bool bRootScene, bool bBackScene) : base(scene, type, bRootScene, bBackScene)
	{
	}

	protected QuickMatchSceneUIX sceneUI { get { return scene.sceneUI; } }
	protected QuickMatchSceneProtocol sceneProtocol { get { return scene.sceneProtocol; } }
	protected DataCenter.QuickMatchManagerX quickMatchMgr { get { return DataCenter.Inst.quickMatchMgr; } }

	/// <summary>
	/// The match-record button: asks for the first page of this mode's records (QuickMatch.Mode
	/// counts from vsCom = 0); the answer shows them.
	/// </summary>
	protected void ReqestMatchRecord()
	{
		sceneProtocol.OnSend_R_QUICKMATCH_RECORD((byte)(type - Type.vsCom), 0);
	}

	/// <summary>
	/// Swaps are refused once the player is ready, and the opposing team's lineup opens for viewing
	/// only. Out of a match room the sub-scene redraws itself (refresh).
	/// </summary>
	protected void OnClickLineup(int teamTID, bool isMyTeam, System.Action refresh)
	{
		QuickMatch.Team team = isMyTeam ? quickMatchMgr.myTeam : quickMatchMgr.opTeam;
		if (null == team)
		{
			return;
		}
		QuickMatch.Utility.OnOpenLineupBox(
			team,
			delegate(Roster roster, int srcUID, RosterType srcRoster, int dstUID, RosterType dstRoster)
			{
				if (!isMyTeam)
				{
					return;
				}

				if (quickMatchMgr.isMyTeamReady == true)
				{
					MessageBoxUI.Open(MsgType.Ok, 920064);
					return;
				}
				else if (team.roster.SwapPlayer(srcUID, srcRoster, dstUID, dstRoster))
				{
					LineupChangeUI.Close(true);
				}
				else
				{
					LineupChangeUI.Close(false);
					MessageBoxUI.Open(MsgType.Ok, 990126);
				}

				// This also runs after a failed swap, so the current lineup is still sent or
				// redrawn.
				if (quickMatchMgr.matchInfo.isAblePlay)
				{
					sceneProtocol.OnSend_R_MATCHROOM_USER_CHANGE(quickMatchMgr.myTeam.teamTID, quickMatchMgr.myTeam.uniformTID, quickMatchMgr.myTeam.roster.GetMainRosterPlayers(), quickMatchMgr.myTeam.starter);
				}
				else
				{
					refresh();
				}
			},
			delegate(Roster roster, int srcUID, RosterType srcRoster, int dstUID, RosterType dstRoster)
			{
				if (!isMyTeam)
				{
					return;
				}

				if (quickMatchMgr.isMyTeamReady == true)
				{
					MessageBoxUI.Open(MsgType.Ok, 920064);
					return;
				}
				else if (team.roster.SwapPosition(srcUID, dstUID))
				{
					LineupChangeUI.Close(true);
				}
				else
				{
					LineupChangeUI.Close(false);
					MessageBoxUI.Open(MsgType.Ok, 990126);
				}

				if (quickMatchMgr.matchInfo.isAblePlay)
				{
					sceneProtocol.OnSend_R_MATCHROOM_USER_CHANGE(quickMatchMgr.myTeam.teamTID, quickMatchMgr.myTeam.uniformTID, quickMatchMgr.myTeam.roster.GetMainRosterPlayers(), quickMatchMgr.myTeam.starter);
				}
				else
				{
					refresh();
				}
			}
		);
	}
}
