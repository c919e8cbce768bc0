using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The second team (storage) list: the storage's cards in pages; a tap picks or drops a card
/// unless the list is only being viewed, and the empty slot opens the registration box.
/// </summary>
public class SecondLineupUI : UIBase
{
	public class SetInfo
	{
		public int teamTID;
		public Roster teamRoster;
		public bool isUserTeam;
		public bool isViewMode;
		public Action<PlayerBase> onSelectPlayer;
		public Action onOpenRegistBox;
		public List<PlayerBase> selectedList = new List<PlayerBase>();

		public void Reset()
		{
			teamTID = 0;
			teamRoster = null;
			isUserTeam = false;
			isViewMode = true;
			onSelectPlayer = null;
			onOpenRegistBox = null;
			selectedList.Clear();
		}
	}

	[SerializeField] private Unit.UnitCardUI[]	uiCards;
	[SerializeField] private GameObject[]		go_Selects;
	[SerializeField] private Text				text_Page;
	[SerializeField] private Button				button_Regist;

	public SetInfo setInfo { get; private set; }
	private int curPage = 1;

	public override void Init()
	{
		base.Init();
		setInfo = new SetInfo();

		for (int i = 0; i < uiCards.Length; ++i)
			uiCards[i].onClickCard = OnClickCard;
	}

	public void Apply(SetInfo setInfo)
	{
		this.setInfo = setInfo;

		List<PlayerBase> players = (null == setInfo.teamRoster) ? new List<PlayerBase>() : setInfo.teamRoster.GetPlayers(RosterType.Storage);
		// Cards that left the storage are no longer picked.
		setInfo.selectedList.RemoveAll(pBase => false == players.Contains(pBase));

		MyClub.Utility.ApplyCardPage(uiCards, go_Selects, text_Page, players, setInfo.selectedList, ref curPage);
		UIUtil.SetActive(button_Regist, setInfo.isUserTeam && false == setInfo.isViewMode);
	}

	private void OnClickCard(PlayerBase pBase)
	{
		if (setInfo.isViewMode)
			return;

		if (false == setInfo.selectedList.Remove(pBase))
			setInfo.selectedList.Add(pBase);

		if (null != setInfo.onSelectPlayer)
			setInfo.onSelectPlayer(pBase);

		Apply(setInfo);
	}

	public void OnClickRegist()
	{
		if (null != setInfo.onOpenRegistBox)
			setInfo.onOpenRegistBox();
	}

	public void OnClickPrev()
	{
		--curPage;
		Apply(setInfo);
	}

	public void OnClickNext()
	{
		++curPage;
		Apply(setInfo);
	}
}
