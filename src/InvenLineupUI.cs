using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The club's inventory (bench) players as a list to pick from; picked players are kept in
/// setInfo.selectedList for the storage, trade and auction buttons around it.
/// </summary>
public class InvenLineupUI : UIBase
{
	public class SetInfo
	{
		public int teamTID;
		public Roster teamRoster;
		public bool isUserTeam;
		public bool isViewMode;
		public Action<PlayerBase> onSelectPlayer;
		public List<PlayerBase> selectedList = new List<PlayerBase>();

		/// <summary>
		/// Price of the next inventory slot.
		/// </summary>
		public MoneyType moneyType = MoneyType.Gold;
		public long moneyValue;

		public void Reset()
		{
			teamTID = 0;
			teamRoster = null;
			isUserTeam = false;
			isViewMode = false;
			onSelectPlayer = null;
			selectedList.Clear();
		}
	}

	[SerializeField] private Text txtPlayers = null;

	public SetInfo setInfo { get; private set; }

	private List<PlayerBase> players { get { return (null != setInfo && null != setInfo.teamRoster) ? setInfo.teamRoster.GetPlayers(RosterType.Inven) : null; } }

	public void Apply(SetInfo setInfo)
	{
		this.setInfo = setInfo;
		Refresh();
	}

	/// <summary>
	/// One line a player: its number for OnClickPlayer, a mark when picked, name and overall.
	/// </summary>
	private void Refresh()
	{
		StringBuilder sb = new StringBuilder();
		List<PlayerBase> list = players;
		int count = (null != list) ? list.Count : 0;
		for (int i = 0; i < count; ++i)
			sb.AppendFormat("{0}{1}. {2} {3}\n", setInfo.selectedList.Contains(list[i]) ? "*" : string.Empty, i, list[i].name, list[i].overall);
		UIUtil.SetText(txtPlayers, sb.ToString());
	}

	/// <summary>
	/// Picks or unpicks the player on line index; a view-only list only reports it.
	/// </summary>
	public void OnClickPlayer(int index)
	{
		List<PlayerBase> list = players;
		if (null == list || index < 0 || list.Count <= index)
			return;

		PlayerBase pBase = list[index];
		if (false == setInfo.isViewMode)
		{
			if (false == setInfo.selectedList.Remove(pBase))
				setInfo.selectedList.Add(pBase);
		}

		if (null != setInfo.onSelectPlayer)
			setInfo.onSelectPlayer(pBase);
		Refresh();
	}
}
