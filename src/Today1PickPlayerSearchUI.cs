/*
 * Drives the player search tab, which filters by name text, selected positions and a team chosen
 * on the team scroll. Init fills the team scroll with a first entry of ID 0 plus the teams of the
 * configured year, and page events from that scroll set selectedTeamID. OnClickSearch asks
 * SetCheckType for a filter mode, tests each last-day player with FindPlayer and adds rows up to a
 * table-defined maximum. Picking a result stores its TID and enables the select button, and
 * OnClickChoice passes that TID to onChoicePlayer.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

using Lorrotix.UI;
using Unit;
using Auction.Search;
using Manage;

public class Today1PickPlayerSearchUI : UIBase
{
	public enum checkType { none, name, role, team, name_role, team_role, name_team, all };

	[Header("[SEARCH_SELECT]")]
	[SerializeField] InputField		input_name = null;
	[SerializeField] Today1PickPlayerSearchPositionItemUI[]		positionItemUI = null;
	[SerializeField] Today1PickPlayerSearcTeamUI teamDetailListUI;

	[Header("[SEARCH_RESULT]")]
	[SerializeField] ToggleGroup	toggleGroup = null;
	[SerializeField] GameObject	noneResult = null;
	[SerializeField] UnitScrollRectUI uiScroll = null;

	[SerializeField] Button		button_select = null;
	[SerializeField] UnitStringUI	uiString;

	public System.Action<int> onChoicePlayer;

	/// <summary>
	/// Player TID of the picked result; 0 means nothing is picked.
	/// </summary>
	int selectPlayerTID = 0;

	/// <summary>
	/// Team filter; 0 matches any team.
	/// </summary>
	int selectedTeamID = 0;

	public override void Init () {
		base.Init();

		SetString();

		for (int i = 0; i<positionItemUI.Length; i++)
		{
			// Each position toggle receives the select-permission check and the selection
			// callback.
			if(null != positionItemUI[i])
				positionItemUI[i].Initialize(IsEnableSelect, OnSelectPosition);
		}

		// Without a team scroll, Init stops here and the team list is never built.
		if (null == teamDetailListUI)
			return;

		DetailListSetInfo setListInfo = new DetailListSetInfo();
		// ID 0 comes first, so the scroll's initial selection of entry 0 means no team filter.
		setListInfo.lstItems.Add(new DetailItem( Utility.GetString(930097), 0 ));

		List<TeamListData> allTeamlist = TeamListTBL.GetDataByYear(TodayModeDefineTBL.GetData(TodayModeDefine.ONEPICK_SEARCH_YEAR));

		for (int i = 0; i < allTeamlist.Count; i++)
			setListInfo.lstItems.Add(new DetailItem(Utility.GetTeamNameFromTeamTID(allTeamlist[i].teamTID), allTeamlist[i].teamTID));
		selectedTeamID = 0;
		teamDetailListUI.Apply(setListInfo);
		teamDetailListUI.onPageChangeEnd = OnSelectTeam;
		// Both delegates take a long, so they bind to the OnSelectTeam(long) overload and not to
		// the int one.
		teamDetailListUI.onPageChanged = OnSelectTeam;
	}

	private void SetString()
	{
		UnitStringUI.Set(uiString, 0, 971034);
		UnitStringUI.Set(uiString, 1, 971044);
		UnitStringUI.Set(uiString, 2, 930901);
		UnitStringUI.Set(uiString, 3, 930904);
		UnitStringUI.Set(uiString, 4, 930905);
		UnitStringUI.Set(uiString, 5, 939021);
		UnitStringUI.Set(uiString, 6, 971038);
		UnitStringUI.Set(uiString, 7, 939021);
		UnitStringUI.Set(uiString, 8, 939022);
		UnitStringUI.Set(uiString, 9, 939048);
		UnitStringUI.Set(uiString, 10, 971041);
		UnitStringUI.Set(uiString, 11, 971042);
		UnitStringUI.Set(uiString, 12, 971043);
	}

	public void SetButtonInteractive(bool bEnable)
	{
		button_select.interactable = bEnable;
		
		UILabel uiLabel = button_select.GetComponentInChildren<UILabel>();
		if(null != uiLabel)
			uiLabel.SetColorOption(bEnable ? ColorUnit.State.Normal : ColorUnit.State.Disabled);
	}

	public void Apply()
	{
		Reset();
	}

	public override void SetActive(bool value)
	{		
		base.SetActive(value);

		// Showing or hiding the tab always disables the select button until a result is picked
		// again.
		SetButtonInteractive(false);
	}

	public void Reset()
	{
		input_name.text = string.Empty;

		OnSelectName();

		uiScroll.RemoveAll();

		// Returns the team scroll to the page that selects entry 0, which matches the reset of
		// selectedTeamID below.
		teamDetailListUI.OnStartFromScrollSnap();

		for (int i = 0; i<positionItemUI.Length; i++)
		{
			if(null != positionItemUI[i])
				positionItemUI[i].Reset();
		}

		selectPlayerTID = 0;

		selectedTeamID = 0;

		SetButtonInteractive(false);
	}

	/// <summary>
	/// Empty text means no name filter.
	/// </summary>
	bool IsNameCheck() { return !input_name.text.Equals( string.Empty ); }
	bool IsRoleCheck()
	{
		for(int i=0;i<positionItemUI.Length;++i)
		{
			if(null != positionItemUI[i] && positionItemUI[i].isSelect)
				return true;
		}
		return false;
	}
	/// <summary>
	/// Always true because the team filter always applies; an unselected team is ID 0, which
	/// CheckTeam accepts for any player.
	/// </summary>
	bool IsTeamCheck() { return true; }

	checkType SetCheckType()
	{
		bool nameCheck = IsNameCheck();
		bool roleCheck = IsRoleCheck();
		bool teamCheck = IsTeamCheck();

		// teamCheck is always true, so only all, team, team_role and name_team are returned. For
		// example, name text with no position selected gives name_team.
		if( nameCheck && roleCheck && teamCheck) { return checkType.all; }
		else if( nameCheck && !roleCheck && !teamCheck) { return checkType.name; }
		else if( !nameCheck && roleCheck && !teamCheck) { return checkType.role; }
		else if( !nameCheck && !roleCheck && teamCheck) { return checkType.team; }
		else if( !nameCheck && roleCheck && teamCheck) { return checkType.team_role; }
		else if( nameCheck && roleCheck && !teamCheck) { return checkType.name_role; }
		else if( nameCheck && !roleCheck && teamCheck) { return checkType.name_team; }
		else return checkType.none;
	}

	/// <summary>
	/// 플레이어 찾기
	/// </summary>
	/// <returns><c>true</c>, 룰에 맞으면, <c>false</c> 아니면</returns>
	/// <param name="player">검사할 플레이어.</param>
	/// <param name="type">검사 방법.</param>
	bool FindPlayer(Today.PickPlayerData data, PlayerData player, checkType type)
	{
		// The data argument is not read. Each mode combines its checks with AND, and any other
		// mode returns false.
		if( type == checkType.name ) return CheckName( player.name );
		else if( type == checkType.role ) return CheckPosition( player.mainposition );
		else if( type == checkType.team ) return CheckTeam( player.teamTID );
		else if( type == checkType.name_role ) return CheckPosition( player.mainposition ) && CheckName( player.name );
		else if( type == checkType.team_role ) return CheckPosition( player.mainposition ) && CheckTeam( player.teamTID );
		else if( type == checkType.name_team ) return CheckName( player.name ) && CheckTeam( player.teamTID );
		else if( type == checkType.all ) return CheckPosition( player.mainposition ) && CheckName( player.name ) && CheckTeam( player.teamTID );
		else return false;
	}
	/// <summary>
	/// True when a selected position toggle equals the player's main position; with no toggle
	/// selected, no player passes.
	/// </summary>
	bool CheckPosition(int _role)
	{
		for(int i=0;i<positionItemUI.Length;++i)
		{
			if(null != positionItemUI[i])
			{		
				if(!positionItemUI[i].isSelect)
					continue;

				if((int)positionItemUI[i].position == _role)
					return true;		
			}
		}
		return false;
	}
	/// <summary>
	/// Case-sensitive substring match; empty input matches every name.
	/// </summary>
	bool CheckName(string name) { return name.Contains( input_name.text ); }

	bool CheckTeam(int teamTID) { return ( selectedTeamID != 0 ? selectedTeamID == teamTID : true ); }

	#region 이벤트.
	public void OnClickReset()
	{
		Reset();
	}

	public void OnClickSearch()
	{
		uiScroll.RemoveAll();

		// Last-day pick data keyed by int. If it is null, the old results are still cleared and
		// nothing else changes.
		Dictionary<int, Today.PickPlayerData> list = DataCenter.Inst.todayMgr.common.dicLastDay;
		if( null != list )
		{
			int idx = 1;

			foreach(var iter in list)
			{
				// Players without a PlayerTBL entry are skipped.
				var player = PlayerTBL.GetData(iter.Value.cardTID);
				if(player == null)
					continue;


				// The filter mode is recomputed from the current input for each player.
				if( FindPlayer(iter.Value, player, SetCheckType()) )
				{
					AddResultItem( idx, iter.Value );
					uiScroll.ResetPosition();
					idx++;
				}

				// idx is the next row number, so with a maximum of 50 the loop stops right after
				// the 50th match.
				if( idx > TodayModeDefineTBL.GetData( TodayModeDefine.ONEPICK_SEARCH_LIST_MAX ) )
					break;
			}

			uiScroll.Reposition();
			// The empty-result marker follows the final row count.
			UIUtil.SetActive( noneResult, uiScroll.count == 0 );
		}
	}

	public void OnSelectName()
	{
		
	}
	public void OnSelectTeam(int teamTID)
	{
		selectedTeamID = teamTID;
	}

	public void OnSelectPosition(PlayerPosition role)
	{
		
	}

	// 팀 변경에 따른 이벤트.
	void OnSelectTeam(long ID) { selectedTeamID = (int)ID; }

	public void OnClickChoice()
	{
		// Sends the stored TID, which is 0 when nothing was picked.
		if(onChoicePlayer != null) onChoicePlayer(selectPlayerTID);
		
	}
	#endregion

	#region ScrollItem
	public void AddResultItem( int index, Today.PickPlayerData data )
	{
		Today1PickPlayerSearchItemUI item = uiScroll.AddItem<Today1PickPlayerSearchItemUI>();
		if (null != item)
		{
			// Each row shares the toggle group and reports its player through OnSelectItem.
			item.Apply( index, data, toggleGroup, new System.Action<int>(OnSelectItem));
		}
	}

	public bool IsEnableSelect()
	{
		return true;    // 현재 선택을 막을 이유가 없다.
	}

	public void OnSelectItem(int playerTID)
	{
		selectPlayerTID = playerTID;
		// A TID of 0 or less keeps the button disabled.
		SetButtonInteractive( playerTID > 0 );
	}
	#endregion
}
