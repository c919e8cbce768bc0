/*
 * Shows growth missions grouped into seasons. A tab strip lists every season from
 * MissionGrowGroupTBL, and the season panel lists the mission slots of the chosen season with a
 * progress slider and a description area. Init must run before Apply because it creates the lists
 * and wires the tab callback. Apply builds the tabs, and adding the first tab clicks it, which
 * sets currSeason and loads that season's missions. Clicking a slot toggles the selection in
 * GrowthSeasonUI, switching the slider and description between season-wide progress and that
 * mission's own count. Slot action clicks bubble up through onClickSlotAction.
 */
using UnityEngine;
using Lorrotix.UI;
using Manage;

public class GrowthMissionUI : MissionUI
{
	[System.Serializable]
	public class GrowthSeasonTabsUI
	{
		public Unit.UnitScrollRectUI 	uiScrollRect;
		public UISprite					sprite_Next;
		public GameObject 				go_This;
		public System.Action<MissionGrowGroupData>	onClickSeason = null;

		/// <summary>
		/// Mirrors the tabs added to the scroll rect so that Adjust and SetNext can reach them. It
		/// is created in Init, so Init must run before ClearList uses it.
		/// </summary>
		private System.Collections.Generic.List<GrowthMissionSeasonTabUI>	lstItem = null;

		public void Init()
		{
			if( null != uiScrollRect ){
				uiScrollRect.Init();
			}
			
			if( null == lstItem ){
				lstItem = new System.Collections.Generic.List<GrowthMissionSeasonTabUI>();
			}
			lstItem.Clear();
		}
		
		private void ClearList()
		{
			if( null != uiScrollRect ){
				uiScrollRect.RemoveAll();
			}
			lstItem.Clear();
		}
		
		public void Apply()
		{
			// Old tabs are removed first so that repeated Apply calls do not stack duplicates.
			ClearList();
			System.Collections.Generic.List<MissionGrowGroupData> lstData = MissionGrowGroupTBL.GetList();
			
			SetList( lstData );
			SetNext();
		}
		
		public void Adjust( MissionGrowGroupData data )
		{
			for( int idx=0; idx<lstItem.Count; idx++){
				lstItem[idx].Adjust( data );
			}
		}

		public void SetActive( bool isActive )
		{
			UIUtil.SetActive( go_This, isActive );
		}

		private void SetList(	System.Collections.Generic.List<MissionGrowGroupData> lst )
		{
			// A null table list hides the whole strip and adds no tabs.
			if( null == lst ){
				SetActive(false);
				return;
			}
			
			SetActive(true);
			
			for( int idx=0; idx<lst.Count; idx++){
				AddItem( idx, lst[idx] );
			}
		}
		private void AddItem( int idx, MissionGrowGroupData data )
		{
			// If the scroll rect returns null, no tab is added for that season. If this happens at
			// index 0, no season is auto-selected.
			GrowthMissionSeasonTabUI ui = uiScrollRect.AddItem<GrowthMissionSeasonTabUI>();
			if( null != ui ){
				ui.onClickSeason = OnClickSeason;
				ui.Apply( data );	
				lstItem.Add( ui );

				// The first tab is clicked right after it is added, which loads its season. At
				// that moment it is the only entry in lstItem, so the tab Adjust pass reaches only
				// that tab.
				if( 0 == idx ){
					ui.OnClickSeason ();
				}
			}
		}

		private void SetNext()
		{
			// The next arrow appears only when there are more than six tabs; seven seasons show it
			// and six do not.
			UIUtil.SetActive( sprite_Next, ( 6 < lstItem.Count ) );
		}

		private void OnClickSeason( MissionGrowGroupData data )
		{
			if( null != onClickSeason ){
				onClickSeason( data );
			}
		}
	}

	[System.Serializable]
	public class GrowthSeasonUI
	{
		public Unit.UnitScrollRectUI 	uiScrollRect;

		public GameObject				go_Mission;
		public UILabel					label_MissionNo;	// 임무 순서
		public UILabel 					label_MissionDesc;	// 임무 설명
		public GameObject				go_Season;
		public UILabel 					label_SeasonDesc;	// 보상 성장 이름
		public UnityEngine.UI.Slider			slider_Rate;		// 보상 성장 진행도
		public UILabel					label_Rate;			// 보상 성장 진행 수치

		public System.Action<Mission.GrowthBase>	onClickSlotAction = null;
		
		private Mission.Growth growthMgr {
			get { return Singleton<MissionManager>.Inst.growthMission; }
		}

		/// <summary>
		/// Selected mission, or null for none. Null makes the slider and description show
		/// season-wide values.
		/// </summary>
		private Mission.GrowthBase selMission = null;
		private MissionGrowGroupData 					 seasonData = null;
		private System.Collections.Generic.List<Mission.GrowthBase>	missions = null;
		private System.Collections.Generic.List<GrowthMissionSlotUI> lstItem = null;
		
		public void Init()
		{
			if( null != uiScrollRect ){
				uiScrollRect.Init();
			}
			
			if( null == missions ){
				missions = new System.Collections.Generic.List<Mission.GrowthBase>();
			}
			missions.Clear();
			
			if( null == lstItem ){
				lstItem = new System.Collections.Generic.List<GrowthMissionSlotUI>();
			}
			lstItem.Clear();
		}
		
		private void ClearList()
		{
			if( null != uiScrollRect ){
				uiScrollRect.RemoveAll();
			}
			lstItem.Clear();
		}
		
		public void Apply( int seasonTID )
		{
			ClearList();

			seasonData	= MissionGrowGroupTBL.GetDataByTID( seasonTID );
			// missions is replaced by the list returned from GetMissions_Copy, so the list created
			// in Init is dropped here.
			missions	= growthMgr.GetMissions_Copy( seasonTID );
			
			// When either lookup fails, the panel is left empty and the slider and description
			// keep their previous content.
			if( null == seasonData || null == missions )
				return;
			
			SetList();
			SetSlider( null );
			SetDesc( null );
		}

		public void Adjust( Mission.GrowthBase data )
		{
			// Clicking the already selected mission clears the selection, and any other click
			// selects it. Every slot, the slider and the description are then updated to match.
			selMission = ( selMission == data ) ? null : data;

			AdjustItem( selMission );
			SetSlider( selMission );
			SetDesc( selMission );
		}
		
		private void SetList()
		{
			ClearList();
			int idx = -1;
			bool isLast = false;
			for( int i=0; i<missions.Count; i++)
			{
				// A mission counts as last when its orderBy equals the mission count, for example
				// orderBy 8 in a list of 8 missions.
				isLast = missions[i].orderBy == missions.Count ;
				AddItem( missions[i], isLast );
				// idx ends at the last mission in the Doing or Reward state, because later matches
				// overwrite earlier ones.
				if( missions[i].state == Mission.GrowthState.Doing || missions[i].state == Mission.GrowthState.Reward ){
					idx = i;
				}
			}
			
			if( null == uiScrollRect ) return;
			// With no such mission, idx becomes the slot count, so the rate is 1 and the list
			// scrolls to the end. Otherwise, for example, idx 3 of 10 slots gives a rate of 0.3.
			if( -1 == idx) idx = lstItem.Count;
			float rate = (float)idx / (float)lstItem.Count;
			uiScrollRect.scrollRect.horizontalNormalizedPosition = rate;
		}
		private void AddItem( Mission.GrowthBase data, bool isLastMission )
		{
			GrowthMissionSlotUI ui = uiScrollRect.AddItem<GrowthMissionSlotUI>();
			if( null != ui )
			{
				// Slot clicks call Adjust on this panel, so all slots share one selection. Action
				// clicks go to OnClickSlotAction.
				ui.onClickAction	= OnClickSlotAction;
				ui.onClickSlot		= Adjust;
				ui.Init();
				ui.Apply( data , isLastMission);
				lstItem.Add( ui );
			}
		}
		private void AdjustItem( Mission.GrowthBase data)
		{
			for( int i=0; i<lstItem.Count; i++){
				lstItem[i].Adjust( data );
			}
		}

		private void SetSlider( Mission.GrowthBase data)
		{
			float rate = 0f;
			if( null == data ){
				// With no selection, the slider shows season progress from the manager's doing
				// number; for example, 3 of 10 missions gives 0.3. A zero doingNo or an empty list
				// gives 0.
				int doingNo = growthMgr.GetDoingNo( seasonData.tID );
				rate = (0 < doingNo && 0 < missions.Count ) ? (float)doingNo / (float)missions.Count : 0f;
				UIUtil.SetText(label_Rate, Manage.Utility.GetStringFormat( 990856, doingNo, missions.Count ) );
			}
			else{
				// With a selection, the slider shows that mission's own progress; for example,
				// count 2 of maxCount 5 gives 0.4.
				rate = (0 < data.count && 0 < data.maxCount ) ? (float)data.count / (float)data.maxCount : 0f;
				UIUtil.SetText(label_Rate, Manage.Utility.GetStringFormat( 990856, data.count, data.maxCount ) );
			}
			UIUtil.SetSlider(slider_Rate, rate);
		}
		private void SetDesc(Mission.GrowthBase data)
		{
			// Null shows the season block with the season description. A mission shows the mission
			// block with its order number and its description.
			if( null == data ){
				UIUtil.SetActive(go_Season, true );
				UIUtil.SetActive(go_Mission, false);
				UIUtil.SetText( label_SeasonDesc, seasonData.descID );
			}
			else{
				UIUtil.SetActive(go_Season, false );
				UIUtil.SetActive(go_Mission, true);

				UIUtil.SetText(label_MissionNo, Manage.Utility.GetStringFormat(  990858, data.orderBy ) );
				UIUtil.SetText(label_MissionDesc, data.mission.descID );
			}
		}
		
		private void OnClickSlotAction( Mission.GrowthBase data)
		{
			if( null != onClickSlotAction ){
				onClickSlotAction( data );
			}
		}
	}

	

	[SerializeField]
	private GrowthSeasonTabsUI			uiTabs;
	[SerializeField]
	private GrowthSeasonUI				uiSeason;

	private Mission.Growth growthMgr {	
		get { return Singleton<MissionManager>.Inst.growthMission; }
	}

	/// <summary>
	/// TID of the season whose tab was clicked last. It stays 0 until the first tab click, so a
	/// Refresh before that applies season 0.
	/// </summary>
	private int currSeason = 0;
	public System.Action<Mission.GrowthBase> onClickSlotAction = null;

	public override void Init()
	{
		base.Init();
		if( null != uiTabs ){
			uiTabs.Init();
			// This is wired before Apply can run, because the first tab's auto-click reaches
			// OnClickSeasonTab through this callback.
			uiTabs.onClickSeason = OnClickSeasonTab;
		}
		if( null != uiSeason ){
			uiSeason.Init();
			uiSeason.onClickSlotAction = OnClickSlotAction;
		}

		currSeason = 0;
	}
	
	public override void Clear()
	{
		base.Clear();
	}
	
	protected override void ApplyString()
	{
	}
	public override void Apply()
	{
		SetActive(true);
		SetTabs();
	}
	public override void Refresh()
	{
		// Rebuilds the current season's slots, which also turns off every slot's highlight.
		SetMissions( currSeason );
	}

	private void SetTabs()
	{
		if( null != uiTabs ){
			uiTabs.Apply();
		}
	}

	private void SetMissions(int seasonTID)
	{
		if( null != uiSeason ){
			uiSeason.Apply( seasonTID );
		}
	}

	private void OnClickSeasonTab( MissionGrowGroupData data )
	{
		// currSeason is stored so that later Refresh calls rebuild this same season.
		currSeason = data.tID;
		SetMissions( data.tID );
		if( null != uiTabs ){
			uiTabs.Adjust( data );
		}
	}
	
	private void OnClickSlotAction( Mission.GrowthBase data )
	{
		if( null != onClickSlotAction ){
			onClickSlotAction( data );
		}
	}
}
