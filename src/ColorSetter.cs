using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Colours a UI's graphics by state: each unit names a state, a graphic and its colour, and
/// SetColor(state) paints the units of that state. A unit with a registered colour takes it from
/// the colour table instead.
/// </summary>
public class ColorSetter : MonoBehaviour
{
	public enum State
	{
		None,
		Normal,
		Press,
		Selected,
		Disabled,
		Active,
		ActiveText,
		BUTTON_PUSH,
		BUTTON_PUSH_SELECT_2,
		Base,
		BtnOff,
		BtnOn,
		BtnPop_1,
		BtnPop_2,
		COLOR_4,
		COLOR_5,
		ChapionCup_Tap_Normal,
		ChapionCup_Tap_Selected,
		ColorSet4,
		ColorSet5,
		Custom0,
		Custom1,
		Custom2,
		Custom3,
		Custom4,
		Custom5,
		Custom6,
		Custom7,
		Disable,
		Enable,
		Extend,
		Fifth,
		Fourth,
		NotInteractable,
		Offline,
		Online,
		Sel,
		SubMenu,
		Topic,
		Unsel,
		Unselected,
		active,
		on,
	}

	[Serializable]
	public class ColorUnit
	{
		public State state;
		public Graphic graphic;
		public Color color = Color.white;
		public bool isRegisterColor;
		public int colorTID;

		public void SetColor(Color color)
		{
			this.color = color;
		}

		/// <summary>
		/// Takes the colour of a colour table row; used when isRegisterColor is set.
		/// </summary>
		public void SetColor(int colorTID)
		{
			this.colorTID = colorTID;
		}

		public void Apply()
		{
			if (null != graphic)
				graphic.color = isRegisterColor ? ContentsColorTBL.GetColor(colorTID) : color;
		}
	}

	[SerializeField]
	private List<ColorUnit> units = new List<ColorUnit>();

	public State currState { get; private set; }

	public void SetColor(State state)
	{
		currState = state;
		for (int i = 0; i < units.Count; ++i)
		{
			if (state == units[i].state)
				units[i].Apply();
		}
	}

	/// <summary>
	/// The state of the ColorSetter on go, if it has one.
	/// </summary>
	public static void SetColor(GameObject go, State state)
	{
		ColorSetterUtil.SetColorSetter(go, state);
	}

	/// <summary>
	/// As SetColor, and every graphic under this object takes the state's first colour.
	/// </summary>
	public void SetColorGraphics(State state)
	{
		SetColor(state);

		ColorUnit unit = FindUnit(state);
		if (null == unit)
			return;

		Graphic[] graphics = GetComponentsInChildren<Graphic>(true);
		for (int i = 0; i < graphics.Length; ++i)
			graphics[i].color = unit.isRegisterColor ? ContentsColorTBL.GetColor(unit.colorTID) : unit.color;
	}

	public ColorUnit FindUnit(State state)
	{
		return units.Find(u => state == u.state);
	}

	/// <summary>
	/// Null when no unit has the state.
	/// </summary>
	public List<ColorUnit> FindUnits(State state)
	{
		List<ColorUnit> found = units.FindAll(u => state == u.state);
		return (0 < found.Count) ? found : null;
	}
}
