using UnityEngine;

/// <summary>
/// A UI that holds child UIs in numbered slots: each is made from its prefab on first Active,
/// kept by index, shown and hidden. uiMainMgr is the shared root that MainUI builds, the root
/// canvas.
/// </summary>
[RequireComponent(typeof(Canvas))]
public class UIManager : UIBase
{
	public static UIManager uiMainMgr = null;

	[SerializeField]
	private Camera m_uiCamera = null;

	private UIBase[] bases = null;
	private int[] depths = null;
	private int[] orders = null;
	private int orderCount = 0;

	public bool isValid { get { return null != bases; } }

	/// <summary>
	/// The UI camera of this manager, or the shared root's when this one has none.
	/// </summary>
	public Camera uiCamera
	{
		get
		{
			if (null != m_uiCamera)
				return m_uiCamera;
			return (null != uiMainMgr && this != uiMainMgr) ? uiMainMgr.uiCamera : null;
		}
	}

	public static GameObject MakeOBJ(UIResc resc)
	{
		GameObject prefab = resc.GetObject();
		if (null == prefab)
			return null;

		return Object.Instantiate(prefab) as GameObject;
	}

	public void NewBases(int count)
	{
		bases = new UIBase[count];
		depths = new int[count];
		orders = new int[count];
	}

	public override void Init()
	{
		base.Init();

		if (null == m_uiCamera)
			m_uiCamera = GetComponentInChildren<Camera>(true);
		// The shared root always carries the UI camera.
		if (null == m_uiCamera && this == uiMainMgr)
			m_uiCamera = gameObject.AddComponent<Camera>();
	}

	/// <summary>
	/// Clears and destroys every child UI held in a slot.
	/// </summary>
	public override void Clear()
	{
		if (null != bases)
		{
			for (int i = 0; i < bases.Length; ++i)
				Remove(i);
		}
		base.Clear();
	}

	/// <summary>
	/// The back key: the shown child UIs are asked from the top (highest depth, newest first); the
	/// first that handles it stops the walk.
	/// </summary>
	public override bool Shuts()
	{
		if (null == bases)
			return false;

		bool[] asked = new bool[bases.Length];
		while (true)
		{
			int top = -1;
			for (int i = 0; i < bases.Length; ++i)
			{
				if (asked[i] || null == bases[i] || false == bases[i].isActive)
					continue;
				if (-1 == top || depths[top] < depths[i] || (depths[top] == depths[i] && orders[top] < orders[i]))
					top = i;
			}
			if (-1 == top)
				return false;

			asked[top] = true;
			if (bases[top].Shuts())
				return true;
		}
	}

	public void ShutsAll()
	{
		if (null == bases)
			return;

		for (int i = 0; i < bases.Length; ++i)
		{
			if (null != bases[i])
				bases[i].Shuts();
		}
	}

	public void SetActiveAll(bool value)
	{
		if (null == bases)
			return;

		for (int i = 0; i < bases.Length; ++i)
		{
			if (null != bases[i])
				bases[i].SetActive(value);
		}
	}

	public UIBase At(int index)
	{
		if (null == bases || index < 0 || bases.Length <= index)
			return null;
		if (null == bases[index])
			return null;
		return bases[index];
	}

	public T At<T>(int index) where T : UIBase
	{
		return At(index) as T;
	}

	public T GetUI<T>(int index) where T : UIBase
	{
		return At<T>(index);
	}

	/// <summary>
	/// Returns the UI held at index, shown, making it from resc under parent (this UI when null)
	/// the first time. overrideSort sorts its Canvas on its own; makeCache keeps it across scenes
	/// (CleanUIs keeps it).
	/// </summary>
	public T Active<T>(int index, UIResc resc, GameObject parent = null, bool overrideSort = false, bool makeCache = false) where T : UIBase
	{
		T ui = Make<T>(0, index, resc, null != parent ? parent : gameObject, true, false);
		if (null == ui)
			return null;

		if (overrideSort)
		{
			Canvas canvas = ui.GetComponent<Canvas>();
			if (null != canvas)
				canvas.overrideSorting = true;
		}
		if (makeCache)
			ui.SetStatic(true);
		ui.SetActive(true);
		return ui;
	}

	/// <summary>
	/// As Active, on the shared root's layer for depth when no parent is given.
	/// </summary>
	public T Active<T>(int depth, int index, UIResc resc, GameObject parent = null, bool _active = true, bool _addComponent = false) where T : UIBase
	{
		T ui = Make<T>(depth, index, resc, null != parent ? parent : MainUI.Layer(depth), _active, _addComponent);
		if (null != ui)
			ui.SetActive(true);
		return ui;
	}

	/// <summary>
	/// Makes a UI that stays across scenes (CleanUIs keeps it), hidden until it is asked for.
	/// </summary>
	public T AddByMake<T>(int depth, int index, UIResc resc, GameObject parent = null, bool _addComponent = false) where T : UIBase
	{
		T ui = Make<T>(depth, index, resc, null != parent ? parent : MainUI.Layer(depth), false, _addComponent);
		if (null != ui)
			ui.SetStatic(true);
		return ui;
	}

	public T Inactive<T>(int index) where T : UIBase
	{
		T ui = At<T>(index);
		if (null != ui)
			ui.SetActive(false);
		return ui;
	}

	public void Remove(int index)
	{
		UIBase ui = At(index);
		bases[index] = null;
		if (null == ui)
			return;

		ui.Clear();
		Object.Destroy(ui.gameObject);
	}

	public void RemoveUI(int index)
	{
		Remove(index);
	}

	private T Make<T>(int depth, int index, UIResc resc, GameObject parent, bool _active, bool _addComponent) where T : UIBase
	{
		if (null == bases || index < 0 || bases.Length <= index)
		{
			Debug.LogErrorFormat("[UI] slot {0} isn't exists!", index);
			return null;
		}

		T ui = At<T>(index);
		if (null == ui)
		{
			ui = MakeUI<T>(parent, resc.Named(typeof(T)), _active, _addComponent);
			if (null == ui)
				return null;

			bases[index] = ui;
			depths[index] = depth;
		}
		orders[index] = ++orderCount;
		return ui;
	}
}
