/*
 * Shows the fielding throw buttons while the local player fields by hand, and sends each press to
 * the game interface with a target base. OnEnter first decides visibility from the game state. On
 * entering Control it also relabels the fifth button by whether the batted ball counts as infield.
 * While the local team faces a steal, that button is hidden. OnRelay uses the same infield test to
 * choose between a throw to first and a BaseType.Max target.
 */
using Match;
using UnityEngine;

public class DefenserControlUI : UIBase, IGameStateUI
{
	public enum defenserItem
	{
		hb,
		fb,
		sb,
		tb,
		throwball,
		total
	}

	/// <summary>
	/// Only slots 0 to 4 are read, and each one is null-checked, so empty slots are skipped. Slot 4
	/// is the throw/relay button that SetThrowText relabels and OnEnter hides during steals.
	/// </summary>
	[SerializeField]
	private CommonControlItemUI[] item_button;

	private GameInterface gameInterface => Match.Instance.gameInterface;

	/// <summary>
	/// True only when a steal is flagged and the defending team is the local player's.
	/// </summary>
	private bool isSteal => Match.Instance.MatchInfo.isSteal && Match.Instance.defenseTeam.isMyTeam;

	public override void Init()
	{
		base.Init();
		SetStrings();
	}

	public override void Clear()
	{
		base.Clear();
	}

	/// <summary>
	/// These labels are the starting state. Slot 4's text is overwritten by SetThrowText each time
	/// Control is entered.
	/// </summary>
	private void SetStrings()
	{
		if (null != item_button[0])
		{
			item_button[0].SetText(910133);
		}
		if (null != item_button[1])
		{
			item_button[1].SetText(910134);
		}
		if (null != item_button[2])
		{
			item_button[2].SetText(910135);
		}
		if (null != item_button[3])
		{
			item_button[3].SetText(910136);
		}
		if (null != item_button[4])
		{
			item_button[4].SetText(910137);
		}
	}

	public void OnThrow_FB()
	{
		gameInterface.OnThrow(BaseType.Base_1);
	}

	public void OnThrow_SB()
	{
		gameInterface.OnThrow(BaseType.Base_2);
	}

	public void OnThrow_TB()
	{
		gameInterface.OnThrow(BaseType.Base_3);
	}

	public void OnThrow_HB()
	{
		gameInterface.OnThrow(BaseType.Base_H);
	}

	/// <summary>
	/// An infield hit goes to first base. Any outfield hit passes BaseType.Max to the game
	/// interface instead.
	/// </summary>
	public void OnRelay()
	{
		if (IsInfieldHit())
		{
			OnThrow_FB();
		}
		else
		{
			gameInterface.OnThrow(BaseType.Max);
		}
	}

	public void OnEnter(GameStateType state)
	{
		SetActive(state);
		// isActive reflects the SetActive(state) call just above, so the button is only toggled
		// when the panel is shown.
		if (isActive && null != item_button[4])
		{
			item_button[4].gameObject.SetActive(!isSteal);
		}
	}

	public void OnUpdate(GameStateType state)
	{
	}

	public void OnExit(GameStateType state)
	{
	}

	/// <summary>
	/// Hides UIBase.SetActive(bool). The panel shows only in Control, in a manual game, with the
	/// local team defending and auto defense off. Every other state hides it. SetThrowText runs in
	/// Control even when the panel ends up hidden.
	/// </summary>
	public new void SetActive(GameStateType state)
	{
		bool isActive = false;
		if (state == GameStateType.Control)
		{
			SetThrowText();
			isActive = (Match.Instance.MatchInfo.isManualGame && Match.Instance.defenseTeam.isMyTeam && !Match.Instance.MatchInfo.isAutoDefense);
		}
		SetActive(isActive);
	}

	public void SetThrowText()
	{
		// For example, an OutfieldHit_Long gives 910137, the same ID SetStrings set, while any
		// infield type gives 910166.
		var stringID = (!IsInfieldHit()) ? 910137 : 910166;
		if (null != item_button[4])
		{
			item_button[4].SetText(stringID);
		}
	}

	/// <summary>
	/// Only the five outfield fly or hit types count as outfield. Any other value falls to default
	/// and counts as infield.
	/// </summary>
	public bool IsInfieldHit()
	{
		switch (Match.Instance.gameMgr.runnerAIMgr.hitBallType)
		{
		case HITBALL_CATCH_TYPE.EasyOutfieldFly_Short:
		case HITBALL_CATCH_TYPE.EasyOutfieldFly_Long:
		case HITBALL_CATCH_TYPE.HardOutfieldFly:
		case HITBALL_CATCH_TYPE.OutfieldHit_Short:
		case HITBALL_CATCH_TYPE.OutfieldHit_Long:
			return false;
		default:
			return true;
		}
	}
}
