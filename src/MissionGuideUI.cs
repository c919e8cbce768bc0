/*
 * Shows a panel for the growth mission in progress that switches between a small collapsed button
 * and an expanded view with the mission number, name and description, plus move or reward buttons.
 * Static entry points act on the shared instance, and most of them return early when it is null.
 * Active and Refresh hide the panel once every growth mission is cleared; otherwise Apply reloads
 * its texts from the current mission. Show and Hide swap the small and large buttons, toggle each
 * non-null object in uis, set isOpen and raise isLock. While the panel is open and unlocked,
 * Update collapses it on a click or touch unless one of the uis objects is reported on.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using Lorrotix.UI;

public class MissionGuideUI : UIBase {
	public static MissionGuideUI instance;

	[SerializeField] private Unit.UnitStringUI unit_Strings;
	[SerializeField] private Unit.UnitTweener unit_Tweener;
	/// <summary>
	/// Show turns these objects on and Hide turns them off; while any of them is reported on by
	/// MainUI.IsUIOn, Update leaves the panel open.
	/// </summary>
	[SerializeField] private GameObject[] uis;
	[SerializeField] private UILabel text_MissionNo;
	[SerializeField] private UILabel text_MissionName;
	[SerializeField] private UILabel text_MissionDesc;
	[SerializeField] private UISprite image_Noti;
	[SerializeField] private Button button_Move;
	[SerializeField] private Button button_Reward;
	[SerializeField] private Button button_Close;
	[SerializeField] private GameObject go_RewardFX;
	[SerializeField] private GameObject[] go_Tutorials;
	[SerializeField] private GameObject go_StartFX;
	[SerializeField] private GameObject go_LoopFX;
	[SerializeField] private Button button_Small;
	[SerializeField] private Button button_Large;
	[SerializeField] private UILabel text_MissionNoAtEnable;
	private SceneType preveSceneType;

	public static void Active () {
		if (null == instance)
			return;

		// Once every growth mission is cleared, the panel is hidden and Apply is skipped.
		bool bAllClear = Singleton<global::MissionManager>.Inst.growthMission.isAllClear;
		if (bAllClear) {
			instance.SetActive (false);
			return;
		}

		// Apply fills the texts before the panel is made visible.
		instance.Apply ();
		instance.SetActive (true);
	}

	public static void Refresh () {
		if (null == instance)
			return;

		// Uses the same clear check as Active, but it never activates the panel, so it only
		// updates its contents.
		bool bAllClear = Singleton<global::MissionManager>.Inst.growthMission.isAllClear;
		if (bAllClear) {
			instance.SetActive (false);
			return;
		}

		instance.Apply ();
	}

	public static void Action () {
		if (false == GameSetting.isMissionGuideOpen)
			return;

		// The MissionGuideOpen setting is cleared before StartOpen, so later calls return early
		// until the setting is set to true again.
		GameSetting.UpdateSetting (SettingType.MissionGuideOpen, false);
		instance.StartOpen ();
	}

	public static void Tutorial () {
		instance.OnTutorial (true);
	}

	public static void Inactive () {
		if (null == instance)
			return;

		instance.SetActive (false);
	}

	public static void Lock (bool bLock) {
		if (null == instance)
			return;

		instance.SetLock (bLock);
	}

	public static void Open () {
		if (null == instance)
			return;
		
		instance.Show ();
	}

	public static void Close () {
		if (null == instance)
			return;
		
		instance.Hide ();
	}

	public static void OnChangeSceneStatic () {
		if (null != instance)
			instance.OnChangeScene ();
	}

	bool isOpen { get ; set; }
	bool isTutorial { get; set; }
	/// <summary>
	/// While this is true, Update ignores input; Show and Hide both set it, and OnTweenFinish
	/// clears it through UnLock one second later.
	/// </summary>
	bool isLock { get ; set ; }
	MissionManager missionMgr { get { return Singleton<MissionManager>.Inst; } }
	Mission.GrowthBase curGrowthMission { get; set; }

	public void Update () {
		if (isLock || !isOpen)
			return;

		// A touch count above zero holds on every frame a finger is down, not just the first one.
		if (Input.GetMouseButtonDown (0) || 0 < Input.touchCount) {
			bool bCheckUI = false;
			for (int i = 0; i < uis.Length; ++i) {
				if (MainUI.IsUIOn (uis [i])) {
					bCheckUI = true;
					break;
				}
			}
			if (false == bCheckUI)
				Hide ();
		}
	}

	public override void Init() {
		base.Init ();

		isOpen = false;
		isLock = false;
		isTutorial = false;

		OnHideTutorial ();
	}

	public void Apply () {
		int season = 0;
		Mission.Utility.FindProceedingGrowthMissionSeason (out season);
		// A season of zero or below means no growth mission is in progress, so the panel hides.
		if (season <= 0) {
			SetActive (false);
			return;
		}

		curGrowthMission = missionMgr.GetGrowthDoing (season);
		if (null == curGrowthMission) {
			SetActive (false);
			return;
		}

		// Slot 0 gets a progress string formatted from count and maxCount, such as 3 and 5.
		Unit.UnitStringUI.Set (unit_Strings, 0, Manage.Utility.GetStringFormat (990851, curGrowthMission.count, curGrowthMission.maxCount));
		Unit.UnitStringUI.Set (unit_Strings, 1, 990954);
		Unit.UnitStringUI.Set (unit_Strings, 2, 992014);
		Unit.UnitStringUI.Set (unit_Strings, 3, 970147);
		Unit.UnitStringUI.Set (unit_Strings, 4, 970148);

		MissionGrowGroupData groupData = MissionGrowGroupTBL.GetDataByTID (curGrowthMission.mission.seasonTID);
		string sSeasonName = null == groupData ? string.Empty : Manage.Utility.GetString (groupData.titleID);

		// D2 pads the order to two digits, so 7 shows as "07" and 12 as "12".
		UIUtil.SetText (text_MissionNo, string.Format ("{0:D2}", curGrowthMission.mission.orderBy));
		UIUtil.SetText (text_MissionNoAtEnable, string.Format ("{0:D2}", curGrowthMission.mission.orderBy));
		UIUtil.SetText (text_MissionName, Mission.Utility.GetGrowthNumNameString (curGrowthMission.mission));
		UIUtil.SetText (text_MissionDesc, Mission.Utility.GetGrowthDescString (curGrowthMission.mission));
		// Move shows only in the Doing state and Reward only in the Reward state; in any other
		// state neither is shown.
		button_Move.SetActive (curGrowthMission.state == Mission.GrowthState.Doing);
		button_Reward.SetActive (curGrowthMission.state == Mission.GrowthState.Reward);
		image_Noti.SetColorOption ((curGrowthMission.state == Mission.GrowthState.Reward) ? ColorUnit.State.PointBg : ColorUnit.State.Normal);

		OnStartFX (false);

		// Disable deactivates the whole game object after the texts are set.
		if (missionMgr.growthMission.isAllClear) {
			Disable ();
		}
	}

	void StartOpen () {
		Hide ();
	}

	void RefreshButton () {
	}

	void OnTween (bool bOpen) {
	}

	void OnTutorial (bool bShow) {
		// In tutorial mode the small button is disabled, each tutorial object is shown, and the
		// click handlers below return early.
		isTutorial = bShow;
		button_Small.SetButtonEnabled (!isTutorial);
		for (int i = 0; i < go_Tutorials.Length; ++i)
			UIUtil.SetActive (go_Tutorials [i], bShow);
	}

	void OnStartFX (bool bStart) {
	}

	public void Disable () {
		UIUtil.SetActive (base.gameObject, false);
	}
	public void SetLock (bool bLock) {
		isLock = bLock;
	}
	public void Show () {
		button_Small.SetActive (false);
		button_Large.SetActive (true);
		// While locked, Update ignores clicks, so the panel stays expanded until the lock is
		// cleared.
		SetLock (true);
		OnTween (true);
		RefreshButton ();
		for (int i = 0; i < uis.Length; ++i)
			if (null != uis[i]) UIUtil.SetActive (uis [i], true);
		isOpen = true;
	}

	public void Hide () {
		button_Small.SetActive (true);
		button_Large.SetActive (false);
		SetLock (true);
		OnTween (false);
		OnStartFX (false);
		RefreshButton ();
		for (int i = 0; i < uis.Length; ++i)
			if (null != uis[i]) UIUtil.SetActive (uis [i], false);
		isOpen = false;
	}

	void UnLock () {
		SetLock (false);
	}

	void OnTweenFinish (bool bForward) {
		// Invoke calls UnLock by name, so renaming that method stops the delayed unlock without a
		// compile error.
		Invoke ("UnLock", 1f);
	}

	public void OnChangeScene () {
		// Only a collapsed panel brings back its small button when the scene changes.
		if (false == isOpen) {
			SetDisableButtonByScene ();
		}
	}

	public void SetDisableButtonByScene () {
		button_Small.SetActive (true);
	}

	public void OnHideTutorial () {
		OnTutorial (false);
	}

	public void OnMenuSound () {
		AppSound.PlayUISound (UIEffectSound.MenuSelect);
	}

	public void OnOkSound () {
		AppSound.PlayUISound (UIEffectSound.Ok);
	}

	public void OnClickOpen() {
		if (isTutorial) return;

		if (isOpen) {
			Hide ();
		} else {
			Show ();
		}
	}

	public void OnClickMove () {
		if (isTutorial) return;
		if (null == curGrowthMission) return;
		// Repeats the Move button's visibility rule, so travel to the mission's scene type happens
		// only for a mission in the Doing state.
		if (Mission.GrowthState.Doing != curGrowthMission.state) return;

		AppMove.Action (curGrowthMission.mission.sceneType);
	}

	public void OnClickReward () {
		if (isTutorial) return;
		if (null == curGrowthMission) return;
		if (Mission.GrowthState.Reward != curGrowthMission.state) return;

		// Sends the reward request for the mission's season and collapses the panel right after
		// sending.
		Singleton<DataGlobalProtocol>.Inst.OnSend_R_MISSION_GROW_REWARD (curGrowthMission.mission.seasonTID);
		Hide ();
	}

	public void OnClickTutorialClose () {
		// Leaves tutorial mode and then expands the panel.
		OnTutorial (false);
		Show ();
	}
}
