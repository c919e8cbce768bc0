/*
 * A selectable training slot that shows an attribute's name, cost, success chance and a background
 * for its position type, and reports selection changes upward. Apply caches the attribute, slot
 * index and cost, resets the toggle and animation, then decides whether the slot can be used from
 * ownership, max level and emptiness. OnClickSelect sends the slot index with the cost when turned
 * on, or with 0 when turned off. Adjust replays the open or close animation. A null attribute goes
 * to NullSetting, which draws a locked empty slot without updating the cached fields.
 */
using Manage;
using UnityEngine;
using UnityEngine.UI;

public class PlayerDetailSkillSelectUI : UIBase {
	[SerializeField] private Toggle toggle;
	[SerializeField] private RectMask2D rectMask;
	[SerializeField] private Text text_Name;
	[SerializeField] private Text text_SP;
	[SerializeField] private Text text_Title_Percent;
	[SerializeField] private Text text_Percent;
	[SerializeField] private Text text_Unabled;
	[SerializeField] private Image image_Bg;
	[SerializeField] private Image image_Select;
	[SerializeField] private Image image_Block;
	[SerializeField] private Animation anim_Slot;

	private int slotIdx;
	private int needPoint;
	private MyClub.Attribute attribute;

	// events
	public System.Action<int,int> onClickLevelUp;

	public override void Init() {
		base.Init();
	}

	public override void Clear() {
		if ( null != anim_Slot ) {
			anim_Slot.Rewind();
			anim_Slot.Play( "Eff_TrainingSlot_default" );
		}
		base.Clear();
	}

	public void Reset() {
		if ( null != toggle ) {
			toggle.isOn = false;
		}

		if ( null != anim_Slot ) {
			anim_Slot.Rewind();
			anim_Slot.Play( "Eff_TrainingSlot_default" );
		}
	}

	public void Apply( int cardKindTID, bool isMine, MyClub.Attribute attribute ) {
		if ( attribute == null ) {
			NullSetting();
			return;
		}
		
		this.attribute = attribute;
		// The index comes from the attribute itself, not from the slot's position in the parent
		// array.
		this.slotIdx = attribute.slotIdx;

		Reset();

		needPoint = MyClub.Utility.GetSkillLevelUpNeedPoint( cardKindTID, attribute );
		bool isAble = MyClub.Utility.IsAbleSkillLevelUp( needPoint );
		bool isMax = MyClub.Utility.IsMaxLevel( attribute.tID );
		bool isEmpty = attribute.isEmpty;

		SetEnabled( isMine, isAble, isMax, isEmpty );
		SetPerent( cardKindTID, attribute, isMax );
		SetDesc( cardKindTID, attribute, needPoint, isMax );
		SetImage( attribute );

		// The chance title shows only for a slot that is neither empty nor at max level.
		UIUtil.SetText( text_Title_Percent, isEmpty == false && isMax == false ? Manage.Utility.GetString( 931149 ) : string.Empty ); // 스탯 향상
	}	

	public void Adjust( int slotIdx, bool isClose ) {
		// On close, every slot given the call plays the close animation. Otherwise only the slot
		// whose index matches plays open, and the others are just rewound.
		bool isSelect = this.slotIdx == slotIdx ? true : false;

		if ( null != rectMask ) {
			rectMask.enabled = true;
		}

		bool isMax = false;
		if ( null != attribute && attribute.isVaild ) {
			isMax = MyClub.Utility.IsMaxLevel( attribute.tID );
		}

		if ( null != anim_Slot ) {
			anim_Slot.Rewind();

			if ( isClose ) {
				anim_Slot.Play( "Eff_TrainingSlot_Close" );
			} else {
				if ( isSelect == true ) {
					anim_Slot.Play( "Eff_TrainingSlot_Open" );
				}
			}
		}

	}

	private void SetImage( MyClub.Attribute attribute ) {
		// An empty slot uses Custom4 and MC_BTN_007 and returns before reading data, which may be
		// null.
		if ( attribute.isEmpty ) {
			if ( null != image_Select ) {
				ColorSetterUtil.SetColorSetter_Graphics( image_Select, ColorSetter.State.Custom4 );
			}
			UIUtil.SetImage( image_Bg, MyClub.Utility.GetMyClubAtlas(), "MC_BTN_007" );
			return;
		}

		if ( attribute.data == null ) { return; }
		MyClubPlayerSkillListData.PosType posType = attribute.data.posType;
		switch ( posType ) {
		case MyClubPlayerSkillListData.PosType.Pitcher:
			if ( null != image_Select ) {
				ColorSetterUtil.SetColorSetter_Graphics( image_Select, ColorSetter.State.Custom1 );
			}
			UIUtil.SetImage( image_Bg, MyClub.Utility.GetMyClubAtlas(), "MC_BTN_004" );
			break;
		case MyClubPlayerSkillListData.PosType.Batter:
			if ( null != image_Select ) {
				ColorSetterUtil.SetColorSetter_Graphics( image_Select, ColorSetter.State.Custom0 );
			}
			UIUtil.SetImage( image_Bg, MyClub.Utility.GetMyClubAtlas(), "MC_BTN_005" );
			break;
		case MyClubPlayerSkillListData.PosType.Both:
			if ( null != image_Select ) {
				ColorSetterUtil.SetColorSetter_Graphics( image_Select, ColorSetter.State.Custom2 );
			}
			UIUtil.SetImage( image_Bg, MyClub.Utility.GetMyClubAtlas(), "MC_BTN_006" );
			break;
		default: break;
		}
	}

	private void SetPerent( int cardKindTID, MyClub.Attribute attribute, bool isMaxLevel ) {
		// Empty and max-level slots hide the chance text.
		if ( attribute.isEmpty == true || isMaxLevel == true ) {
			UIUtil.SetActive( text_Percent, false );
			return;
		}
		UIUtil.SetActive( text_Percent, true );

		int value = MyClub.Utility.GetSkillLevelUpProb( cardKindTID, attribute );
		UIUtil.SetText( text_Percent, string.Format( "{0}%", value.ToString() ) );

		if ( null != text_Percent ) {
			// A value of 100 uses Custom2, values 41 to 98 use Custom0, and values 1 to 39 use
			// Custom1.
			if ( value == 100 ) {
				ColorSetterUtil.SetColorSetter_Graphics( text_Percent, ColorSetter.State.Custom2 );
			}
			if ( 40 < value && value < 99 ) {
				ColorSetterUtil.SetColorSetter_Graphics( text_Percent, ColorSetter.State.Custom0 );
			}
			if ( 0 < value && value < 40 ) {
				ColorSetterUtil.SetColorSetter_Graphics( text_Percent, ColorSetter.State.Custom1 );
			}
		}
	}
	private void SetDesc( int cardKindTID, MyClub.Attribute attribute, int needPoint, bool isMaxLevel ) {
		if ( null != rectMask ) {
			rectMask.enabled = true;
		}
		// Starts with the unavailable text shown and the name and cost hidden; each branch below
		// adjusts from there.
		UIUtil.SetActive( text_Unabled, true );
		UIUtil.SetActive( text_Name, false );
		UIUtil.SetActive( text_SP, false );

		if ( attribute.isEmpty == true ) {
			UIUtil.SetText( text_Unabled, 930195 ); // 비어있음
		} else if ( isMaxLevel == true ) {
			// The mask is turned off only for a max-level slot; Apply, Adjust and NullSetting turn
			// it back on.
			if ( null != rectMask ) {
				rectMask.enabled = false;
			}

			UIUtil.SetText( text_Unabled, 930307 ); // 최대 레벨
		} else {
			UIUtil.SetActive( text_Unabled, false );
			UIUtil.SetActive( text_Name, true );
			UIUtil.SetActive( text_SP, true );
			UIUtil.SetText( text_Name, Manage.Utility.GetStringFormat( 930666, new object[] { attribute.level.ToString(), Manage.Utility.GetString( attribute.data.nameTID ) } ) ); // 레벨 {0} {1} 

			UIUtil.SetText( text_SP, Manage.Utility.GetStringFormat( 930675, new object[] { needPoint } ) ); // SP {0}
		}
	}

	private void SetEnabled( bool isMine, bool isAble, bool isMaxLevel, bool isEmpty ) {
		if ( isMine == true ) {
			// For the owner, the toggle works only on a slot that is not max level and not empty.
			// The block image shows whenever the toggle is disabled, and non-owners are always
			// blocked.
			bool isActive = ( !isMaxLevel && !isEmpty ) ? true : false;
			UIUtil.SetToggleEnabled( toggle, isActive );
			UIUtil.SetActive( image_Block, !isActive );
		} else {
			UIUtil.SetToggleEnabled( toggle, false );
			UIUtil.SetActive( image_Block, true );
		}
	}

	/// <summary>
	/// Draws a locked empty slot; the cached attribute, slotIdx and needPoint keep their previous
	/// values.
	/// </summary>
	private void NullSetting() {
		if ( null != image_Select ) {
			ColorSetterUtil.SetColorSetter_Graphics( image_Select, ColorSetter.State.Custom4 );
		}

		if ( null != rectMask ) {
			rectMask.enabled = true;
		}
		UIUtil.SetImage( image_Bg, MyClub.Utility.GetMyClubAtlas(), "MC_BTN_007" );
		UIUtil.SetActive( text_Percent, false );
		UIUtil.SetActive( text_Unabled, true );
		UIUtil.SetActive( text_Name, false );
		UIUtil.SetActive( text_SP, false );
		UIUtil.SetText( text_Unabled, 930195 ); // 비어있음
		UIUtil.SetText( text_Title_Percent, string.Empty );

		if ( null != toggle ) {
			toggle.isOn = false;
			toggle.interactable = false;
		}

		if ( null != anim_Slot ) {
			anim_Slot.Rewind();
			anim_Slot.Play( "Eff_TrainingSlot_default" );
		}

		UIUtil.SetActive( image_Block, true );
	}

	public void OnClickSelect( bool isOn ) {
		if ( null != onClickLevelUp ) {
			// Turning the toggle off sends a cost of 0, which the parent treats as closing the
			// slot.
			onClickLevelUp( slotIdx, isOn == true ? needPoint : 0 );
		}
	}
}
