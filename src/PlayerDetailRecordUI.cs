/*
 * Shows a player's record under two tabs: a real record split by pitcher and batter, and a MyClub
 * record built from two entries in SetInfo. Apply hides the whole panel when setInfo or its player
 * is null, labels the first tab with the player's year, then fills the tab that setInfo.recordTab
 * names. Tab clicks recolour the buttons, swap go_Base against the MyClub view and report the
 * chosen tab through onClickTab. The Tab enum values are also the indexes into button_Tabs.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

using Net;

public class PlayerDetailRecordUI : UIBase {
	public enum Tab:int { Base = 0, MyClub }

	[Serializable]
	public class PersonalRecordUI {
		public Text text_Action;
		public Text text_Highlight;
		public Unit.UnitRecordUI uiAction;
		public Unit.UnitRecordUI uiHighlight;

		public GameObject go_This;

		public void Apply( IRecord action, IRecord Highlight ) {
			SetStaticUIs();

			if ( null != uiAction ) {
				UIUtil.SetActive( uiAction, true );
				uiAction.Apply( action );
			}
			if ( null != uiHighlight ) {
				UIUtil.SetActive( uiHighlight, true );
				uiHighlight.Apply( Highlight );
			}
		}
		private void SetStaticUIs() {
			UIUtil.SetText( text_Action, 929113 );
			UIUtil.SetText( text_Highlight, 929114 );
		}

		public void SetActive( bool isActive ) {
			UIUtil.SetActive( go_This, isActive );
		}
	}

	[Serializable]
	public class MyClubRecordUI {
		public PersonalRecordUI uiPitcher;
		public PersonalRecordUI uiBatter;

		public GameObject go_This;

		/// <summary>
		/// Only the side matching isPitcher is filled, with rec0 going to the action widget and
		/// rec1 to the highlight widget. If either side's view is unassigned, nothing is filled,
		/// but visibility is still set.
		/// </summary>
		public void Apply( bool isPitcher, global::Net.DetailMyClubRecord rec0, global::Net.DetailMyClubRecord rec1 ) {
			SetActivePitcher( isPitcher );

			if ( null != uiPitcher && null != uiBatter ) {
				if ( isPitcher == true ) {
					uiPitcher.Apply( rec0.pitRec, rec1.pitRec );
				} else {
					uiBatter.Apply( rec0.batRec, rec1.batRec );
				}
			}
		}

		private void SetActivePitcher( bool isPitcher ) {
			if ( null != uiPitcher ) {
				uiPitcher.SetActive( isPitcher );
			}
			if ( null != uiBatter ) {
				uiBatter.SetActive( isPitcher == false );
			}
		}

		public void SetActive( bool isActive ) {
			UIUtil.SetActive( go_This, isActive );
		}
	}

	[SerializeField] private Unit.UnitStringUI stringUIs;
	[SerializeField] private Button[] button_Tabs;

	[SerializeField] private GameObject go_Base;
	[SerializeField] private Unit.UnitRecordUI uiBasePitcher;
	[SerializeField] private Unit.UnitRecordUI uiBaseBatter;

	[SerializeField] private MyClubRecordUI uiMyClub;

	public System.Action<PlayerDetailBoxUI.UIRecordTab> onClickTab;

	public System.Action<PlayerBase> onClickMyClubRec;

	public override void Init() {
		base.Init();

		// The label at index 1 is fixed here; the label at index 0 is set per player in SetYear.
		UIUtil.SetButtonName( button_Tabs[1], 930232 ); // 마이클럽 탭 텍스트 설정

		Unit.UnitStringUI.Set( stringUIs, 0, 930650 ); // 액션 하이라이트
		Unit.UnitStringUI.Set( stringUIs, 1, 930650 ); // 액션 하이라이트
	}

	public override void Clear() {
		// Clear always returns the panel to the base view.
		SetActiveBase( true );

		base.Clear();
	}

	public void Apply( PlayerDetailBoxUI.SetInfo setInfo ) {
		if ( null == setInfo ) {
			SetActive( false );
			return;
		}
		if ( null == setInfo.pBase ) {
			SetActive( false );
			return;
		}

		SetYear( setInfo );

		switch ( setInfo.recordTab ) {
		// 기록실
		case PlayerDetailBoxUI.UIRecordTab.Real:
			SetBaseRecord( setInfo.pBase );
			// The Real path also selects the Base tab, which raises onClickTab with Real. The
			// MyClub path fills data without switching tabs or raising the event.
			OnClickBaseRecord();
			break;
		// 마이클럽
		case PlayerDetailBoxUI.UIRecordTab.MyClub:
			SetMyClubRecord( setInfo );
			break;
		}
	}

	private void SetYear( PlayerDetailBoxUI.SetInfo setInfo ) {
		UIUtil.SetButtonName( button_Tabs[0], setInfo.pBase.year.ToString() );
	}

	private void SetBaseRecord( PlayerBase pBsae ) {
		if ( null != uiBasePitcher && null != uiBaseBatter ) {
			RealRecord rec = pBsae.realRecord;
			// With no real record, nothing is filled and the earlier pitcher or batter visibility
			// stays.
			if ( null != rec ) {
				if ( pBsae.isPitcher ) {
					uiBasePitcher.Apply( rec );
				} else {
					uiBaseBatter.Apply( rec );
				}

				SetActiveBasePitcher( pBsae.isPitcher );
			}
		}
	}

	private void SetMyClubRecord( PlayerDetailBoxUI.SetInfo setInfo ) {
		if ( null != uiMyClub ) {
			// lstMyClubRec must hold at least two entries.
			uiMyClub.Apply( setInfo.pBase.isPitcher, setInfo.lstMyClubRec[0], setInfo.lstMyClubRec[1] );
		}
	}

	private void SetActiveBase( bool isBase ) {
		UIUtil.SetActive( go_Base, isBase );
		if ( null != uiMyClub ) {
			uiMyClub.SetActive( isBase == false );
		}
	}
	private void SetActiveBasePitcher( bool isPitcher ) {
		UIUtil.SetActive( uiBasePitcher, isPitcher );
		UIUtil.SetActive( uiBaseBatter, isPitcher == false );
	}

	public void OnClickBaseRecord() {
		OnClickTab( Tab.Base );

		if ( null != onClickTab ) {
			onClickTab( PlayerDetailBoxUI.UIRecordTab.Real );
		}
	}

	public void OnClickMyClubRecord() {
		OnClickTab( Tab.MyClub );

		if ( null != onClickTab ) {
			onClickTab( PlayerDetailBoxUI.UIRecordTab.MyClub );
		}
	}

	private void OnClickTab( Tab tab ) {
		for ( int i = 0; i < button_Tabs.Length; i++ ) {
			// Every button resets to Custom0, then the chosen one gets Custom1; the cast maps Base
			// to 0 and MyClub to 1.
			SetTabState( i, ColorSetter.State.Custom0 );
		}
		SetTabState( (int)tab, ColorSetter.State.Custom1 );

		switch ( tab ) {
		case Tab.Base:
			SetActiveBase( true );
			break;
		case Tab.MyClub:
			SetActiveBase( false );
			break;
		}
	}
	private void SetTabState( int idx, ColorSetter.State state ) {
		// Indexes outside button_Tabs are ignored.
		if ( button_Tabs.Length <= idx || idx < 0 ) { return; }
		ColorSetterUtil.SetColorSetter_Graphics( button_Tabs[idx], state );
	}
}
