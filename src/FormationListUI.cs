using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A club's formation: the main roster's players in lineup order, each opening its preview when tapped.
/// </summary>
public class FormationListUI : UIBase
{
	[SerializeField] private Text[] text_Names;
	[SerializeField] private Text[] text_Overalls;

	public Action<PlayerBase> onPlayerPreview;

	private List<PlayerBase> players = new List<PlayerBase>();

	public void Apply(Roster roster)
	{
		players = (null == roster) ? new List<PlayerBase>() : roster.GetMainRosterPlayers();

		for (int i = 0; i < text_Names.Length; ++i)
		{
			PlayerBase pBase = (i < players.Count) ? players[i] : null;
			UIUtil.SetText(text_Names[i], null == pBase ? string.Empty : pBase.name);
			if (i < text_Overalls.Length)
				UIUtil.SetText(text_Overalls[i], null == pBase ? string.Empty : pBase.overall.ToString());
		}
	}

	/// <summary>
	/// Wired to each slot with its lineup index.
	/// </summary>
	public void OnClickPlayer(int index)
	{
		if (null != onPlayerPreview && 0 <= index && index < players.Count)
			onPlayerPreview(players[index]);
	}
}
