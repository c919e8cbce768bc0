/*
 * Shows a player's skill attributes, training slots and skill-point balance, and lets the owner
 * pick one slot to level up. Apply stores the player, clears the selection to -1, fills the
 * SkillUI rows and slot widgets up to attribute.maxCount, then refreshes the SP panel. Each slot's
 * toggle reports its cost to OnClickLevelUpSlot, which updates the used and remaining figures and
 * enables the level-up button only when a cost is set and the balance covers it.
 * OnClickSkillLevelUp opens an OK/Cancel box and, on OK, passes the stored slot index out through
 * onClickSkillLevelUp. Init must run first so the slot callbacks are wired.
 */
using System;
using Manage;
using UnityEngine;
using UnityEngine.UI;

public class PlayerDetailMentoringUI : UIBase {
	[Serializable]
	public class SkillUI {
		public Image image_Bg;
		public Image image_Icon;
		public Text text_Name;
		public Text text_Effect;
		public Text text_Empty;
		public Text text_Level;
		public GameObject go_Skill;
		public GameObject go_Empty;
		public GameObject go_This;
		public GameObject go_EffLevelUp;

		/// <summary>
		/// Apply also hides the level-up effect, so an effect shown earlier through OnActiveLevelUp
		/// is cleared on every redraw.
		/// </summary>
		public void Apply( MyClub.Attribute attribute ) {
			SetSkill( attribute );
			OnActiveLevelUp( false );
		}

		public void OnActiveLevelUp( bool isActive ) {
			UIUtil.SetActive( go_EffLevelUp, isActive );
		}

		public void SetSkill( MyClub.Attribute attribute ) {
			// A null attribute, null data or isEmpty all show the empty view and skip the setters.
			// The setters below read attribute.data without their own checks, so this guard has to
			// stay first.
			if ( attribute == null || attribute.data == null || attribute.isEmpty == true ) {
				UIUtil.SetText( text_Empty, 930195 );
				SetActiveEmpty( true );
				return;
			}
			SetActiveEmpty( false );

			SetPosType( attribute );
			SetLevel( attribute );
			SetEffect( attribute );
			SetName( attribute );
			SetIcon( attribute );
		}
		private void SetLevel( MyClub.Attribute attribute ) {
			if ( null != text_Level ) {
				UIUtil.SetText( text_Level, Manage.Utility.GetStringFormat( 931150, new object[] { attribute.level.ToString() } ) );
			}
		}
		private void SetEffect( MyClub.Attribute attribute ) {
			if ( null != text_Effect ) {
				UIUtil.SetText( text_Effect, Manage.Utility.GetString( attribute.data.descTID ) );
			}
		}
		private void SetName( MyClub.Attribute attribute ) {
			if ( null != text_Name ) {
				UIUtil.SetText( text_Name, Manage.Utility.GetStringFormat( 930666, new object[] { attribute.level.ToString(), Manage.Utility.GetString( attribute.data.nameTID ) } ) );
			}
		}
		private void SetIcon( MyClub.Attribute attribute ) {
			if ( null != image_Icon ) {
				UIUtil.SetImage( image_Icon, MyClub.Utility.GetMyClubAtlas(), attribute.data.icon );
			}
		}
		private void SetPosType( MyClub.Attribute attribute ) {
			// The background tint follows the position type: Pitcher gets Custom1, Batter gets
			// Custom0 and Both gets Custom2. Any other value leaves the current tint unchanged.
			MyClubPlayerSkillListData.PosType posType = attribute.data.posType;
			switch ( posType ) {
			case MyClubPlayerSkillListData.PosType.Pitcher:
				if ( null != image_Bg ) {
					ColorSetterUtil.SetColorSetter_Graphics( image_Bg, ColorSetter.State.Custom1 );
				}
				break;
			case MyClubPlayerSkillListData.PosType.Batter:
				if ( null != image_Bg ) {
					ColorSetterUtil.SetColorSetter_Graphics( image_Bg, ColorSetter.State.Custom0 );
				}
				break;
			case MyClubPlayerSkillListData.PosType.Both:
				if ( null != image_Bg ) {
					ColorSetterUtil.SetColorSetter_Graphics( image_Bg, ColorSetter.State.Custom2 );
				}
				break;
			default:
				break;
			}
		}
		/// <summary>
		/// go_Skill and go_Empty are always set opposite to each other.
		/// </summary>
		private void SetActiveEmpty( bool isEmpty ) {
			UIUtil.SetActive( go_Skill, !isEmpty );
			UIUtil.SetActive( go_Empty, isEmpty );
		}

		public void SetActive( bool isActive ) {
			UIUtil.SetActive( go_This, isActive );
		}
	}
	[Serializable]
	public class SPUI {
		public Unit.UnitStringUI stringUIs;

		public GameObject go_Mine;
		public GameObject go_Other;

		public Text text_OwnTP;
		public Text text_UseTP;
		public Text text_RemainTP;

		public void Init() {
			Unit.UnitStringUI.Set( stringUIs, 0, 930667 );
			Unit.UnitStringUI.Set( stringUIs, 1, 930668 );
			Unit.UnitStringUI.Set( stringUIs, 2, 930669 );
			Unit.UnitStringUI.Set( stringUIs, 3, 930816 );
		}

		/// <summary>
		/// Resets the panel to zero used, so remaining equals owned; for example, own 500 shows 500
		/// / 0 / 500.
		/// </summary>
		public void Apply( long own, bool isMine ) {
			UIUtil.SetText( text_OwnTP, Manage.Utility.GetMoneyText( own ) );

			UIUtil.SetText( text_UseTP, Manage.Utility.GetMoneyText( 0 ) );
			UIUtil.SetText( text_RemainTP, Manage.Utility.GetMoneyText( own ) );

			SetActiveMine( isMine );
		}

		public void Refresh( long use, long remain ) {
			UIUtil.SetText( text_UseTP, Manage.Utility.GetMoneyText( use ) );
			// A negative remainder shows a fixed text instead of a number, so remain -20 never
			// appears as "-20".
			UIUtil.SetText( text_RemainTP, remain >= 0 ? Manage.Utility.GetMoneyText( remain ) : Manage.Utility.GetString( 930670 ) );
		}

		public void SetActiveMine( bool isMine ) {
			UIUtil.SetActive( go_Mine, isMine );
			UIUtil.SetActive( go_Other, !isMine );
		}
	}

	[SerializeField] private PlayerDetailSkillSelectUI[] uiSlots;
	[SerializeField] private SkillUI[] uiSkill;
	[SerializeField] private SPUI uiSP;
	[SerializeField] private Text text_Desc;
	[SerializeField] private Button button_LevelUp;
	[SerializeField] private GameObject go_Disactive;

	[SerializeField] private Text text_DisactiveDesc;

	public System.Action<int> onClickSkillLevelUp;

	private PlayerBase pBase;
	private int slotIdx;
	/// <summary>
	/// The balance is read from UserInfo on every access, so each use reflects the current balance
	/// rather than the one at Apply.
	/// </summary>
	private long skillPoint => Singleton<UserInfo>.Inst.GetMoney( MoneyType.MyClubSP );


	public override void Init() {
		base.Init();

		UIUtil.SetText( text_DisactiveDesc, 920193 );
		UIUtil.SetButtonName( button_LevelUp, 930239 );

		// Every slot reports selection through OnClickLevelUpSlot. uiSlots is read without a null
		// check, so it must be assigned.
		for ( int i = 0; i < uiSlots.Length; i++ ) {
			uiSlots[i].onClickLevelUp = OnClickLevelUpSlot;
		}

		if ( null != uiSP ) {
			uiSP.Init();
		}
	}

	public override void Clear() {
		for ( int i = 0; i < uiSlots.Length; i++ ) {
			uiSlots[i].Clear();
		}
		base.Clear();
	}

	/// <summary>
	/// A null player puts every row into its empty state. A player without myClubInfo returns early
	/// and leaves both pBase and the display as they were.
	/// </summary>
	public void Apply( PlayerBase pBase, bool isMine ) {
		if ( pBase == null ) {
			this.pBase = null;
			NullSetting( isMine );
			return;
		}

		if ( null == pBase.myClubInfo ) {
			return;
		}

		this.pBase = pBase;
		// -1 means no slot is selected until a slot toggle reports one.
		this.slotIdx = -1;

		if ( null != go_Disactive ) {
			go_Disactive.SetActive( pBase.myClubInfo.attribute.isAttribute == false );
		}

		SetSkills();
		RefreshSP( isMine );
		// The button starts disabled because no slot has been chosen yet.
		SetButtonEnabled( false );
		SetDesc( isMine );
	}

	/// <summary>
	/// Redraws the balance and slot costs without rebuilding the skill rows, for example after
	/// points change.
	/// </summary>
	public void RefreshSP( bool isMine ) {
		if ( null != uiSP ) {
			uiSP.Apply( skillPoint, isMine );
		}
		SetSlots( isMine );
	}

	public void OnActiveLevelUp( int index, bool isActive ) {
		// Indexes outside uiSkill are ignored.
		if ( uiSkill.Length <= index || index < 0 ) { return; }

		uiSkill[index].OnActiveLevelUp( isActive );
	}

	private void SetSkills() {
		for ( int i = 0; i < uiSkill.Length; i++ ) {
			// Rows at or beyond maxCount are hidden; for example, with 3 rows and maxCount 2, row
			// 2 hides.
			if ( pBase.myClubInfo.attribute.maxCount <= i ) {
				uiSkill[i].SetActive( false );
			} else {
				uiSkill[i].SetActive( true );
				uiSkill[i].Apply( pBase.myClubInfo.attribute[i] );
			}
		}
	}

	private void SetSlots( bool isMine ) {
		// When pBase is null, as on the NullSetting path, the slots keep the empty state
		// NullSetting gave them.
		if ( null != pBase ) {
			int cardKindTID = pBase.cardKindTID;
			for ( int i = 0; i < uiSlots.Length; i++ ) {
				// Slots beyond maxCount are hidden. Slots within range receive their attribute but
				// are not set active here.
				if ( pBase.myClubInfo.attribute.maxCount <= i ) {
					uiSlots[i].SetActive( false );
				} else {
					uiSlots[i].Apply( cardKindTID, isMine, pBase.myClubInfo.attribute[i] );
				}
			}
		}
	}

	private void SetButtonEnabled( bool isEnabled ) {
		UIUtil.SetButtonEnabled( button_LevelUp, isEnabled );
		if ( null != button_LevelUp ) {
			// Enabled uses Custom5 and disabled uses Custom4.
			ColorSetterUtil.SetColorSetter_Graphics( button_LevelUp, isEnabled == true ? ColorSetter.State.Custom5 : ColorSetter.State.Custom4 );
		}
	}

	private void SetDesc( bool isMine ) {
		UIUtil.SetText( text_Desc, isMine == true ? 930671 : 930817 );
	}

	private void NullSetting( bool isMine ) {
		// skill slot
		for ( int i = 0; i < uiSkill.Length; i++ ) {
			// Apply(null) sends each row into its empty view through the null check in SetSkill.
			uiSkill[i].Apply( null );
		}

		// training slot
		for ( int i = 0; i < uiSlots.Length; i++ ) {
			// Card kind 0 and a null attribute put each slot into its own empty state.
			uiSlots[i].Apply( 0, isMine, null );
		}

		// sp
		RefreshSP( isMine );

		// description
		SetDesc( isMine );

		// button
		SetButtonEnabled( false );
	}


	// slot select logic
	private void OnClickLevelUpSlot( int slotIdx, int needPoint ) {
		// The field is assigned before the comparison, so the comparison holds and isClose depends
		// only on needPoint < 1. That is the case when a slot's toggle turns off and it reports 0.
		this.slotIdx = slotIdx;

		// close logic
		bool isClose = this.slotIdx == slotIdx && needPoint < 1;

		// sp
		int use = needPoint;
		// The button is enabled only when a slot index is set, remain is zero or more, and the
		// cost is nonzero. For example, a balance of 100 and a cost of 120 give remain -20: the
		// button stays disabled and the SP panel shows its fixed text.
		long remain = skillPoint - use;

		// button enabled
		bool isEnabled = -1 < slotIdx && -1 < remain && use != 0;

		// soltUI
		uiSlots[slotIdx].Adjust( slotIdx, isClose );

		// spUI
		if ( null != uiSP ) {
			// Used shows the chosen cost, or 0 after a slot is deselected.
			uiSP.Refresh( needPoint, remain );
		}

		// button active
		SetButtonEnabled( isEnabled );
	}

	/// <summary>
	/// Reads the attribute at the stored slot and returns if it is null, invalid or empty. It then
	/// recomputes the cost and builds the prompt from the cost, name, level, current balance and
	/// balance after spending.
	/// </summary>
	public void OnClickSkillLevelUp() {
		// check
		var att = pBase.myClubInfo.attribute[slotIdx];
		if ( null == att ) { return; }
		if ( att.isVaild == false || att.isEmpty == true ) { return; }

		// point
		int needPoint = MyClub.Utility.GetSkillLevelUpNeedPoint( pBase.cardKindTID, att );
		string msg = Manage.Utility.GetStringFormat( 930240 // 스킬 포인트 {0}를 사용해{1} {2}레벨을 향상시키시겠습니까?(소지 포인트 : {3} / 사용 후 포인트 : {4})
			, new object[] {
				needPoint.ToString(),
				Manage.Utility.GetString( att.data.nameTID ),
				att.level.ToString(),
				Manage.Utility.GetMoneyText( skillPoint ),
				Manage.Utility.GetMoneyText( skillPoint - needPoint )
			} );

		// Only OK forwards the index, and the handler gets slotIdx as it stands when the box
		// closes.
		MessageBoxUI.Open( MsgType.OkCancel, ( MsgID msgID ) => {
			if ( msgID == MsgID.Ok ) {
				if ( null != onClickSkillLevelUp ) {
					onClickSkillLevelUp( slotIdx );
				}
			}
		}, msg
		, Manage.Utility.GetString( 930239 ) // 레벨 업
		, Manage.Utility.GetString( 930239 )
		);
	}
}
