using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The player's training panel: trainings done and exp toward the next, and the exp up, training, upgrade and move buttons.
/// </summary>
public class PlayerDetailTraining_ExpUI : UIBase
{
	[SerializeField] private Text txtLevel = null;
	[SerializeField] private Text txtExp = null;

	public Action<PlayerBase> onClickExp;
	public Action<PlayerBase, int, int, int> onClickTraining;
	public Action<PlayerBase, int> onClickUpgrade;
	public Action<MyClubSubScene.Type> onClickMove;

	public PlayerBase playerBase { get; private set; }

	public void Apply(PlayerBase pBase)
	{
		playerBase = pBase;
		if (null == pBase || null == pBase.myClubInfo)
			return;

		UIUtil.SetText(txtLevel, "{0}", pBase.myClubInfo.training.count);
		UIUtil.SetText(txtExp, "{0}%", pBase.myClubInfo.training.expPercnet);
	}

	public void OnClickExp()
	{
		if (null != onClickExp)
			onClickExp(playerBase);
	}

	/// <summary>
	/// type, stat and detailStat name what is trained.
	/// </summary>
	public void OnClickTraining(int type, int stat, int detailStat)
	{
		if (null != onClickTraining)
			onClickTraining(playerBase, type, stat, detailStat);
	}

	public void OnClickUpgrade(int type)
	{
		if (null != onClickUpgrade)
			onClickUpgrade(playerBase, type);
	}

	public void OnClickMove()
	{
		if (null != onClickMove)
			onClickMove(MyClubSubScene.Type.PromoteTraining);
	}
}
