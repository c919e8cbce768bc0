/*
 * Popup comparing two teams' predicted lineups for the current server day. Open reuses or creates
 * the popup and calls Init, which builds the frame, SetInfo and a pool of rows only once. Open
 * then calls Apply, which stores the two team IDs and fills both starting pitchers and the batter
 * rows. SetInfo looks up each team's lineup in the table keyed by the server date every time a
 * roster property is read.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Lorrotix.UI;

public class TodayMatchLineupPopupUI : UIBase
{
	[Serializable]
	public class StartPitcherInfo
	{
		[SerializeField]
		private UILabel								label_PlayerName;

		[SerializeField]
		private UILabel								label_Record;

		[SerializeField]
		private UISprite							sprite_TeamEmblem;

		public void Apply(PlayerData data, int teamTID)
		{
			SetPlayerName(data.name);
			SetRecord(data);
			SetTeamEmblem(teamTID);
		}

		public void SetPlayerName(string playerName)
		{
			UIUtil.SetText(label_PlayerName, playerName);
		}

		public void SetRecord(PlayerData data)
		{
			PlayerBaseRecordData pbRecord = PlayerBaseRecordTBL.GetData(data.cardTID);
			if(null != pbRecord)
			{
				// Record index 10 is formatted with two decimals; the label is left as it was when
				// the record row is missing.
				UIUtil.SetText(label_Record, pbRecord.baseRecord[10].ToString("0.00"));
			}
		}

		public void SetTeamEmblem(int teamTID)
		{
			TeamResourceData data = TeamResourceTBL.GetData(teamTID);
			if(null != data)
			{
				UIUtil.SetImage(sprite_TeamEmblem, Manage.Utility.GetAtlasTeamMark410(), data.emblem_410);
			}
		}
	}

	public class SetInfo
	{
		public int awayTeamTID;
		public int homeTeamTID;

		public DataCenter.TodayModeManager					toDayMgr
		{
			get
			{
				return DataCenter.Inst.todayMgr;
			}
		}

		public DateTime										serverTime
		{
			get
			{
				return toDayMgr.state.serverTime;
			}
		}

		public List<TodayModeLivePredictLineUpData> matchLineUp
		{
			get
			{
				// Builds a year-month-day key with zero-padded month and day, so month 3, day 7 of
				// year Y becomes Y0307, which is parsed as an int for the table lookup.
				string todayDate = string.Format("{0}{1}{2}",
										serverTime.Year,
										serverTime.Month.ToString("00"),
										serverTime.Day.ToString("00"));
				return TodayModeLivePredictLineUpTBL.GetDatas(int.Parse(todayDate));
			}
		}

		public TodayModeLivePredictLineUpData awayRoster
		{
			get
			{
				return GetRoster(awayTeamTID);
			}
		}

		public TodayModeLivePredictLineUpData homeRoster
		{
			get
			{
				return GetRoster(homeTeamTID);
			}
		}

		/// <summary>
		/// Returns the first lineup whose teamTID matches, or null when the day has no list or no
		/// match. Each call rebuilds the date key and queries the table again.
		/// </summary>
		public TodayModeLivePredictLineUpData GetRoster(int teamTID)
		{
			TodayModeLivePredictLineUpData lineUp = null;
			List<TodayModeLivePredictLineUpData> matchLineUp = this.matchLineUp;
			if(null != matchLineUp)
			{
				foreach(var item in matchLineUp)
				{
					if(item.teamTID == teamTID)
					{
						lineUp = item;
						break;
					}
				}
			}

			return lineUp;
		}
	}

	#region UnityEngine.SerializeField

	[SerializeField]
	private	PopupFrameUI						popupFrame;

	[SerializeField]
	private	GameObject							prefab_ListItem;

	[SerializeField]
	private	GameObject							itemRoot;

	[SerializeField]
	private StartPitcherInfo					awayStartPitcher;

	[SerializeField]
	private StartPitcherInfo					homeStartPitcher;

	#endregion

	private GameObjectPool pool;

	public SetInfo setInfo;

	public static void Open
							(int awayTeamTID
							,int homeTeamTID
							)
	{
		TodayMatchLineupPopupUI ui = MainUI.GetUI<TodayMatchLineupPopupUI>(UI.TodayMatchLineupPopupUI);
		if(null == ui)
		{
			// Created only when MainUI has no instance yet; activation, Init and Apply run on both
			// paths.
			ui = MainUI.ActiveUI<TodayMatchLineupPopupUI>(UI.TodayMatchLineupPopupUI, new UIResc(14023), 950, false, false);
		}
		
		if(null != ui)
		{
			ui.SetActive(true);
			ui.Init();
			ui.Apply(awayTeamTID, homeTeamTID);
		}
	}
	
	public static void Close()
	{
		MainUI.InactiveUI<TodayMatchLineupPopupUI>(UI.TodayMatchLineupPopupUI);
	}

	public override void Init()
	{
		base.Init();

		if(null != popupFrame)
		{
			popupFrame.Init();
		}

		// setInfo and pool are kept across openings, so repeated Init calls create each of them
		// only once.
		if(null == setInfo)
		{
			setInfo = new SetInfo();
		}

		if(null == pool)
		{
			pool = GameObjectPool.MakeComponent(gameObject, prefab_ListItem, 9, 9);
		}
	}

	public override bool Shuts()
	{
		// Closes the popup and returns true.
		Close();
		
		return true;
	}
	
	public void OnClose()
	{
		Close();
	}

	public void Apply(int awayTeamTID, int homeTeamTID)
	{
		setInfo.awayTeamTID = awayTeamTID;
		setInfo.homeTeamTID = homeTeamTID;

		SetPitchers();
		SetBatters();
	}

	//-----------------------------------------------------------------------------------------

	private void SetPitchers()
	{
		TodayModeLivePredictLineUpData away = setInfo.awayRoster;
		TodayModeLivePredictLineUpData home = setInfo.homeRoster;

		// Both rosters are needed before either pitcher is shown, and a pitcher whose player row
		// is missing keeps its previous display.
		if((null != away) && (null != home))
		{
			PlayerData awayPlayerData = PlayerTBL.GetData(away.startPitcherTID);
			if(null != awayPlayerData)
			{
				awayStartPitcher.Apply(awayPlayerData, setInfo.awayTeamTID);
			}

			PlayerData homePlayerData = PlayerTBL.GetData(home.startPitcherTID);
			if(null != homePlayerData)
			{
				homeStartPitcher.Apply(homePlayerData, setInfo.homeTeamTID);
			}
		}
	}

	private void SetBatters()
	{
		TodayModeLivePredictLineUpData away = setInfo.awayRoster;
		TodayModeLivePredictLineUpData home = setInfo.homeRoster;

		if((null != away) && (null != home))
		{
			// Clears the rows of a previous Apply before adding new ones; when a roster is
			// missing, the old rows stay.
			pool.Remove(itemRoot);

			// One row per away batter, numbered from 1. home.batters is read at the same index, so
			// it needs at least as many entries as away.batters.
			for(int i = 0; i < away.batters.Count; ++i)
			{
				TodayMatchLineupItemUI item = pool.AddChild<TodayMatchLineupItemUI>(itemRoot);
				item.Apply(i + 1, PlayerTBL.GetData(away.batters[i]), PlayerTBL.GetData(home.batters[i]));
			}
		}
	}
}
