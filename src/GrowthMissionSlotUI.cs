/*
 * Renders one growth mission as a slot in a list. Apply stores the mission, shows its name and
 * description, switches on one of four state sub-views, fills the reward widgets and writes the
 * button text. The four nested state classes share the CommonUI widget set. They differ only in
 * which images they load, whether the action button is enabled and which label color they use.
 * Selection is tracked by the owner, which calls Adjust with the chosen mission; the slot shows
 * its highlight line only when that is the same object it holds. Clicks hand the stored mission
 * back through onClickSlot and onClickAction.
 */
using UnityEngine;
using Lorrotix.UI;
using Manage;

public class GrowthMissionSlotUI : UIBase
{
	/// <summary>
	/// Widgets shared by every state sub-view. On and Off are empty here, so the subclasses supply
	/// all behavior while still calling base.
	/// </summary>
	[System.Serializable]
	public class CommonUI
	{
		public UISprite			sprite_Light;
		public UISprite 		sprite_Bg_Reward;
		public UILabel 			label_ButtonDesc;
		public UnityEngine.UI.Button 		button_Action;
		
		public virtual void On(){}
		public virtual void Off(){}
	}

	[System.Serializable]
	public class LockUI : CommonUI{
		public UISprite			sprite_Block;

		public override void On()
		{
			base.On ();
			UIUtil.SetActive(sprite_Block, true);
			SetBgReward();
			SetLight();
			SetButton();
		}
		
		public override void Off()
		{
			base.Off ();
			// Only the block overlay is hidden here. Images and button state stay as they are
			// until another sub-view's On overwrites them.
			UIUtil.SetActive(sprite_Block, false);
		}
		
		private void SetBgReward()
		{
			UIUtil.SetImage(sprite_Bg_Reward, Mission.Utility.GetMissionAtlas(), "MQ_IMG_004");
		}
		private void SetLight()
		{
			UIUtil.SetImage(sprite_Light, Mission.Utility.GetMissionAtlas(), "MQ_LIGHT_001");
		}
		private void SetButton()
		{
			UIUtil.SetButtonEnabled(button_Action, false);
			if( null != label_ButtonDesc )
			{
				label_ButtonDesc.SetColorOption( ColorUnit.State.Custom0 );
			}
		}
	}

	[System.Serializable]
	public class DoingUI : CommonUI{

		public override void On()
		{
			base.On();
			SetBgReward();
			SetLight();
			SetButton ();
		}
		
		public override void Off()
		{
			base.Off ();
		}
		
		private void SetBgReward()
		{
			UIUtil.SetImage(sprite_Bg_Reward, Mission.Utility.GetMissionAtlas(), "MQ_IMG_004");
		}
		private void SetLight()
		{
			UIUtil.SetImage(sprite_Light, Mission.Utility.GetMissionAtlas(), "MQ_LIGHT_001");
		}
		private void SetButton()
		{
			UIUtil.SetButtonEnabled(button_Action, true);
			if( null != label_ButtonDesc )
			{
				label_ButtonDesc.SetColorOption( ColorUnit.State.Custom1 );
			}
		}
	}

	[System.Serializable]
	public class RewardUI : CommonUI{
		public UISprite			sprite_ExpReward;
		public UISprite			sprite_Bg;

		public override void On()
		{
			base.On();
			UIUtil.SetActive(sprite_ExpReward, true);
			UIUtil.SetActive(sprite_Bg, true);
			SetBgReward();
			SetLight();
			SetButton ();
		}
		
		public override void Off()
		{
			base.Off ();
			UIUtil.SetActive(sprite_ExpReward, false);
			UIUtil.SetActive(sprite_Bg, false);
		}
		
		private void SetBgReward()
		{
			UIUtil.SetImage(sprite_Bg_Reward, Mission.Utility.GetMissionAtlas(), "MQ_IMG_003");
		}
		private void SetLight()
		{
			UIUtil.SetImage(sprite_Light, Mission.Utility.GetMissionAtlas(), "MQ_LIGHT_002");
		}
		private void SetButton()
		{
			UIUtil.SetButtonEnabled(button_Action, true);
			if( null != label_ButtonDesc )
			{
				label_ButtonDesc.SetColorOption( ColorUnit.State.Custom2 );
			}
		}
	}

	[System.Serializable]
	public class CompleteUI : CommonUI{

		public override void On()
		{
			base.On();
			SetBgReward();
			SetLight();
			SetButton ();
		}
		
		public override void Off()
		{
			base.Off ();
		}
		
		private void SetBgReward()
		{
			UIUtil.SetImage(sprite_Bg_Reward, Mission.Utility.GetMissionAtlas(), "MQ_IMG_004");
		}
		private void SetLight()
		{
			UIUtil.SetImage(sprite_Light, Mission.Utility.GetMissionAtlas(), "MQ_LIGHT_001");
		}
		private void SetButton()
		{
			UIUtil.SetButtonEnabled(button_Action, false);	
			if( null != label_ButtonDesc )
			{
				label_ButtonDesc.SetColorOption( ColorUnit.State.Custom3 );
			}
		}
	}

	[System.Serializable]
	public class SelectUI{
		public GameObject		go_Bg_Line;

		public void On()
		{
			UIUtil.SetActive(go_Bg_Line, true);
		}
		public void Off()
		{
			UIUtil.SetActive(go_Bg_Line, false);
		}
	}

	[SerializeField]
	private UILabel 			label_Name;
	[SerializeField]
	private Unit.UnitItemUI				uiRewardItem;
	[SerializeField]
	private UILabel 			label_Reward_Exp;
	[SerializeField]
	private UILabel 			label_ButtonDesc;
	[SerializeField]
	private UISprite			sprite_Next;
	[SerializeField]
	private LockUI				uiLock;
	[SerializeField]
	private DoingUI				uiDoing;
	[SerializeField]
	private RewardUI			uiReward;
	[SerializeField]
	private CompleteUI			uiComplete;
	[SerializeField]
	private SelectUI			uiSelect;

	/// <summary>
	/// Mission shown by this slot. OnClickSlot and OnClickAction hand this same reference back, and
	/// Adjust compares against it by reference.
	/// </summary>
	private Mission.GrowthBase	data = null;
	private bool				isSelect = false;

	/// <summary>
	/// Owner callbacks. GrowthSeasonUI wires onClickSlot to its selection toggle and onClickAction
	/// to its outward action callback.
	/// </summary>
	public System.Action<Mission.GrowthBase>	onClickSlot = null;
	public System.Action<Mission.GrowthBase>	onClickAction = null;

	public override void Init()
	{
		base.Init();
	}

	public override void Clear()
	{
		base.Clear();
	}
	
	private void SetStaticUIs()
	{
	}
	
	
	/// <summary>
	/// A null mission hides the slot and returns before data is assigned, so the previously stored
	/// mission stays. Otherwise data is stored first because every setter below reads it.
	/// isLastMission hides the next arrow; for example, the slot for a season's final mission gets
	/// no arrow.
	/// </summary>
	public void Apply( Mission.GrowthBase data, bool isLastMission )
	{
		if( null == data )
		{
			SetActive(false);
			return;
		}

		this.data = data;

		isSelect = false;

		SetActive(true);

		SetMission();
		SetState();
		SetReward();
		SetButtonDesc();

		UIUtil.SetActive(sprite_Next, !isLastMission );
	}
	/// <summary>
	/// Called on every slot whenever the selection changes. Passing null, as GrowthSeasonUI does on
	/// deselect, turns the highlight off on every slot that holds a mission.
	/// </summary>
	public void Adjust( Mission.GrowthBase data )
	{
		if( this.data == data){
			uiSelect.On();
		}
		else{
			uiSelect.Off();
		}
	}
	
	
	private void SetMission()
	{
		string strName = "";
		string strDesc = "";
		
		// Name and description come back through out parameters and are shown on two lines of the
		// single name label.
		Mission.Utility.GetGrowthString( data, out strName, out strDesc );

		UIUtil.SetText( label_Name, string.Format("{0}\n{1}", strName, strDesc ) );
	}

	private void SetState()
	{
		// Every sub-view is switched off first, so a reused slot never shows two states at once.
		// The selection line is cleared too, so reapplying a slot drops its highlight.
		uiLock.Off();
		uiDoing.Off();
		uiReward.Off ();
		uiComplete.Off ();
		uiSelect.Off();

		// A state outside these four cases leaves every sub-view off.
		switch( data.state )
		{
		case Mission.GrowthState.Lock:
			uiLock.On();
			break;
		case Mission.GrowthState.Doing:
			uiDoing.On ();
			break;
		case Mission.GrowthState.Reward:
			uiReward.On();
			break;
		case Mission.GrowthState.Complete:
			uiComplete.On();
			break;
		}
	}
	
	private void SetReward()
	{
		// Without a reward, both the item widget and the exp label are hidden and nothing else is
		// set.
		if( null == data.reward ){
			UIUtil.SetActive( uiRewardItem, false );
			UIUtil.SetActive( label_Reward_Exp, false );
			return;
		}
		
		if( null != uiRewardItem ){
			UIUtil.SetActive( uiRewardItem, true );
			uiRewardItem.Apply( data.reward.item, Unit.UnitItemUI.NameType.NAMExCOUNT );
		}

		// The exp label is shown only for a positive expType. Otherwise its visibility is not
		// changed here, so it keeps whatever state an earlier Apply left.
		if( 0 < data.reward.expType )
		{
			UIUtil.SetActive( label_Reward_Exp, true );
			// The exp value is first turned into money text and then inserted into a localized
			// format string.
			string strExp = Manage.Utility.GetStringFormat(   990854, Manage.Utility.GetMoneyText( data.reward.expValue ) );
			UIUtil.SetText( label_Reward_Exp, strExp );
		}
	}
	
	private void SetButtonDesc()
	{
		// Lock, Reward and Complete show fixed text. Only Doing shows progress, formatted from
		// count and maxCount, for example 2 and 5.
		switch( data.state )
		{
		case Mission.GrowthState.Lock:
			UIUtil.SetText( label_ButtonDesc, 990853 );
			break;
		case Mission.GrowthState.Doing:
			UIUtil.SetText( label_ButtonDesc, Manage.Utility.GetStringFormat( 990851, data.count, data.maxCount ) );
			break;
		case Mission.GrowthState.Reward:
			UIUtil.SetText( label_ButtonDesc, 990852 );
			break;
		case Mission.GrowthState.Complete:
			UIUtil.SetText( label_ButtonDesc, 990857 );
			break;
		}
	}

	
	/// <summary>
	/// The call is forwarded only when a listener is set. The stored mission is passed, which is
	/// null if Apply has never received one.
	/// </summary>
	public void OnClickSlot()
	{
		if( null != onClickSlot ){
			onClickSlot( data );
		}
	}
	
	/// <summary>
	/// Action clicks reach the owner even for Lock and Complete slots only if the button is
	/// clickable; SetState disables it for those two.
	/// </summary>
	public void OnClickAction()
	{
		if( null != onClickAction ){
			onClickAction( data );
		}
	}
}
