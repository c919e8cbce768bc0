/*
 * Shows account experience earned in a match as a popup: Open activates it through MainUI and
 * fills its scroll list from a GameReward, Init sets the frame and label text, and both close
 * paths just deactivate it. Apply rebuilds the list each call from the entries GetDatas collects.
 */
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.UI;

public class MatchResultAccountExpBoxUI : UIBase {
	[SerializeField] Unit.UnitStringUI unit_Strings;
	[SerializeField] PopupFrameUI ui_Frame;
	[SerializeField] Unit.UnitScrollRectUI unit_Scroll;
	
	public static MatchResultAccountExpBoxUI Open(Match.GameReward gameReward) {
		var ui = MainUI.ActiveUI<MatchResultAccountExpBoxUI>(UI.MatchResultAccountExpBoxUI, new UIResc(9012), 920, true, false);
		if (null != ui) {
			ui.Apply(gameReward);
		}
		return ui;
	}

	public static void Close() {
		var ui = MainUI.GetUI<MatchResultAccountExpBoxUI>(UI.MatchResultAccountExpBoxUI);
		if (null != ui) {
			ui.ClosePopup();
		}
	}
	
	public override void Init() {
		base.Init();

		InitString();
		if (null != ui_Frame) {
			ui_Frame.Init();
			ui_Frame.Apply(991209);
		}
	}
	
	public void Apply(Match.GameReward gameReward) {
		if (gameReward == null) return;

		if (null != unit_Scroll) {
			// Old rows are removed first, so repeated Apply calls do not stack entries.
			unit_Scroll.RemoveAll();
			Dictionary<Match.GameReward.Type, long> AccountExpBox = GetDatas(gameReward);
			if (AccountExpBox == null) return;
			int cnt = 0;
			foreach (KeyValuePair < Match.GameReward.Type , long > item in AccountExpBox) {
				// Halving the counter makes the flag passed to each row flip every two rows: cnt 0
				// and 1 give index 0 (true), 2 and 3 give 1 (false), 4 gives 2 (true).
				int stringIndex = (int)(cnt * 0.5f);
				var Item = unit_Scroll.AddItem<MatchResultAccountExpItemUI>();
				if (null != Item) {
					Item.Apply(item.Key , item.Value , stringIndex % 2 == 0);
				}
				cnt++;
			}
		}
	}

	void InitString() {
		Unit.UnitStringUI.Set(unit_Strings, 0, 991245);
	}
	
	void ClosePopup() {
		SetActive(false);
	}
	#region
	public void OnClickClose() {
		ClosePopup();
	}
	
	public void OnOKSound() {
		AppSound.PlayUISound(UIEffectSound.Ok);
	}
	#endregion
	Dictionary<Match.GameReward.Type , long> GetDatas(Match.GameReward gameReward) {
		if (gameReward == null) return null;

		Dictionary<Match.GameReward.Type , long> dictionaryExp = new Dictionary<Match.GameReward.Type, long>();

		// Only the EXP_Result reward is collected, so the list holds a single row.
		long exp_result         = gameReward.GetReward(Match.GameReward.Type.EXP_Result);

		dictionaryExp.Add(Match.GameReward.Type.EXP_Result   , exp_result);
		
		return dictionaryExp;
	}
}
