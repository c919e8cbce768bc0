/*
 * A container panel for promoting a player: it passes the player to the tree and exp sub-views and
 * relays their button events outward through its own actions. Init wires uiExp's callbacks to
 * private relays, so Init must run before any of those events fire. Apply shows go_Empty when the
 * player is null and still passes the null player to both sub-views. OnClickMove records the
 * current player with MyClubManager before requesting the PromoteTraining sub-scene.
 */
using System;
using UnityEngine;
using DG.Tweening;

public class PlayerDetailPromoteUI : UIBase {
	[SerializeField] private Unit.UnitStringUI stringUIs;
	[SerializeField] private PlayerDetailTraining_TreeUI uiTree;
	[SerializeField] private PlayerDetailTraining_ExpUI uiExp;
	[SerializeField] private GameObject go_Empty;

	// events
	public System.Action<PlayerBase> onExpUp;
	public System.Action<PlayerBase, int, int, int> onTraining;
	public System.Action<PlayerBase, int> onUpgrade;
	public System.Action<MyClubSubScene.Type> onClickMove;

	private PlayerBase pBase;

	public override void Init() {
		base.Init();

		if ( null != uiTree ) {
			uiTree.Init();
		}

		if ( null != uiExp ) {
			uiExp.Init();
			uiExp.onClickExp = OnExpUp;
			uiExp.onClickTraining = OnTraining;
			uiExp.onClickUpgrade = OnUpgrade;
			uiExp.onClickMove = OnMove;
		}

		SetStaticUIs();
	}

	public override void Clear() {
		base.Clear();
	}

	private void SetStaticUIs() {
		// Without stringUIs there is no static text to set.
		if ( null == stringUIs ) { return; }

		Unit.UnitStringUI.Set( stringUIs, 0, 930450 ); // 트리
	}

	public void Apply( PlayerBase pBase ) {
		this.pBase = pBase;

		UIUtil.SetActive( go_Empty, null == pBase );

		SetTree( pBase );
		SetExp( pBase );
	}

	public void SetTree( PlayerBase pBase ) {
		if ( null == uiTree ) { return; }

		uiTree.Apply( pBase );
	}

	public void SetExp( PlayerBase pBase ) {
		if ( null == uiExp ) { return; }

		uiExp.Apply( pBase );
	}


	/// <summary>
	/// Each relay below drops the event when no outer listener is assigned.
	/// </summary>
	private void OnExpUp( PlayerBase pBase ) {
		if ( null != onExpUp ) {
			onExpUp( pBase );
		}
	}

	private void OnTraining( PlayerBase pBase, int type, int stat, int detailStat ) {
		if ( null != onTraining ) {
			onTraining( pBase, type, stat, detailStat );
		}
	}

	private void OnUpgrade( PlayerBase pBase, int type ) {
		if ( null != onUpgrade ) {
			onUpgrade( pBase, type );
		}
	}

	private void OnMove( MyClubSubScene.Type type ) {
		if ( null != onClickMove ) {
			onClickMove( type );
		}
	}

	public void OnClickMove() {
		// The player is stored before the move event is raised, so whatever handles the move finds
		// it already set.
		Singleton<MyClubManager>.Inst.SetPromotePlayer( pBase );
		OnMove( MyClubSubScene.Type.PromoteTraining );
	}
}
