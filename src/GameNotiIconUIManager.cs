/*
 * Keeps the live GameNotiIconUI instances so their badges can be refreshed together, and gives
 * each one a child object from a shared pool. Initialize must run before icons register, because
 * AddNotiIcon and DelNotiIcon do nothing while the list is null. MakePool must also run first for
 * icons to get a child, because SettingIcon skips when no pool exists.
 */
using UnityEngine;
using System.Collections.Generic;

public class GameNotiIconUIManager : Singleton<GameNotiIconUIManager>
{
	private List<GameNotiIconUI> iconUIs;
	private GameObjectPool goPool;

	public void Initialize()
	{
		iconUIs = new List<GameNotiIconUI>();
	}

	public void Destroy()
	{
		if(null != iconUIs)
		{
			iconUIs.Clear();
			iconUIs = null;
		}
	}

	public void AddNotiIcon(GameNotiIconUI iconUI)
	{
		if(null == iconUIs)
			return;

		iconUIs.Add(iconUI);

		SettingIcon(iconUI);
	}

	public void DelNotiIcon(GameNotiIconUI iconUI)
	{
		if(null == iconUIs)
			return;
		
		iconUIs.Remove(iconUI);

		DeleteIcon(iconUI);
	}

	public void Refresh()
	{
		if(null == iconUIs)
			return;

		for(int i = 0; i < iconUIs.Count; ++i)
		{
			iconUIs[i].Refresh();
		}
	}

	public void MakePool()
	{
		// The pool is built only once. If the main UI object or the prefab is missing, goPool
		// stays null, so a later call can try again.
		if(null != goPool)
			return;

		if(null == UIManager.uiMainMgr.gameObject)
			return;

		GameObject prefab = Singleton<AssetManager>.Inst.LoadAssetRes<GameObject>(RESOURCE_TYPE.UI, "In_Common", "GameNotiIconRC");
		if(null == prefab)
			return;

		goPool = GameObjectPool.MakeComponent(UIManager.uiMainMgr.gameObject, prefab, 8, 1);
	}

	private void SettingIcon(GameNotiIconUI iconUI)
	{
		if(null == iconUI)
			return;
		
		if(null == goPool)
			return;

		iconUI.iconRC = goPool.AddChild(iconUI.gameObject);
	}

	private void DeleteIcon(GameNotiIconUI iconUI)
	{
		if(null == iconUI)
			return;
		
		if(null == goPool)
			return;

		if(null != iconUI.iconRC)
		{
			goPool.Delete(iconUI.iconRC);
			// Clearing the reference keeps a later DeleteIcon from handing the same child back to
			// the pool twice.
			iconUI.iconRC = null;
		}
	}
}
