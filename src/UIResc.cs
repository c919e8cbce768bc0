using System;
using UnityEngine;

/// <summary>
/// Where a UI prefab lives under Resources: UI/uiContents/uiPath/uiName. A prefab already held (a
/// serialized reference) is used as it is. A resource TID names no path of its own, so the UI
/// class that loads it supplies the prefab name.
/// </summary>
[Serializable]
public class UIResc
{
	public string uiContents;
	public string uiPath;
	public string uiName;
	public int tid;
	public GameObject prefab;

	public UIResc()
	{
	}

	public UIResc(string contents, string resc)
	{
		this.uiContents = contents;
		this.uiName = resc;
	}

	public UIResc(string contents, string path, string resc)
	{
		this.uiContents = contents;
		this.uiPath = path;
		this.uiName = resc;
	}

	public UIResc(string contents, string resc, GameObject prefab)
	{
		this.uiContents = contents;
		this.uiName = resc;
		this.prefab = prefab;
	}

	public UIResc(string contents, string resc, Component prefab)
		: this(contents, resc, (null != prefab) ? prefab.gameObject : null)
	{
	}

	public UIResc(string contents, string path, string resc, GameObject prefab)
	{
		this.uiContents = contents;
		this.uiPath = path;
		this.uiName = resc;
		this.prefab = prefab;
	}

	public UIResc(string contents, string path, string resc, Component prefab)
		: this(contents, path, resc, (null != prefab) ? prefab.gameObject : null)
	{
	}

	public UIResc(string path)
	{
		this.uiPath = path;
	}

	public UIResc(int tid)
	{
		this.tid = tid;
	}

	public UIResc(UI ui)
	{
		this.uiName = ui.ToString();
	}

	public string fullPath
	{
		get
		{
			string ret = "UI";
			if (false == string.IsNullOrEmpty(uiContents))
				ret += "/" + uiContents;
			if (false == string.IsNullOrEmpty(uiPath))
				ret += "/" + uiPath;
			if (0 < tid)
				ret += "/" + tid;
			if (false == string.IsNullOrEmpty(uiName))
				ret += "/" + uiName;
			return ret;
		}
	}

	/// <summary>
	/// A TID alone gets the prefab name from the UI class that asks for it.
	/// </summary>
	public UIResc Named(Type uiType)
	{
		if (string.IsNullOrEmpty(uiName) && null == prefab && null != uiType)
			uiName = uiType.Name;
		return this;
	}

	public GameObject GetObject()
	{
		if (null != prefab)
			return prefab;

		GameObject go = Resources.Load<GameObject>(fullPath);
		if (null == go)
			Debug.LogErrorFormat("[UI] resource isn't exists! : {0}", fullPath);
		return go;
	}
}
