// Stands in for Unity's UI (UGUI): what the start needs in place of a screen and a finger: the screen as text, taps, typing, and calls.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using TMPro;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
	public static class ScreenText
	{
		// The active objects with their visible texts and controls, indented by hierarchy; subtrees showing nothing are left out.
		// A tappable object is marked [tap] (with the path to type when its name alone is not unique); inputs, sliders and dropdowns take Type.
		// Siblings that share a name are named apart by their index among them: Name[1].
		public static string Dump()
		{
			List<GameObject> tappables = new List<GameObject>();
			foreach (GameObject root in PlayerLoop.Roots())
				CollectTappables(root.transform, tappables);
			StringBuilder sb = new StringBuilder();
			foreach (GameObject root in PlayerLoop.Roots())
				DumpObject(root.transform, 0, tappables, sb);
			return sb.ToString();
		}

		// Taps the named active object as a finger would: pointer down, up and click on its handlers. False if none can be tapped.
		public static bool Tap(string nameOrPath)
		{
			GameObject go = Find(nameOrPath, IsTappable);
			if (go == null)
				return false;
			PointerEventData eventData = new PointerEventData(EventSystem.current) { pointerPress = go };
			foreach (IPointerDownHandler handler in Handlers<IPointerDownHandler>(go))
				Execute(() => handler.OnPointerDown(eventData));
			foreach (IPointerUpHandler handler in Handlers<IPointerUpHandler>(go))
				Execute(() => handler.OnPointerUp(eventData));
			foreach (IPointerClickHandler handler in Handlers<IPointerClickHandler>(go))
				Execute(() => handler.OnPointerClick(eventData));
			return true;
		}

		// As Unity's event system does, an exception thrown in a handler is logged and the game goes on.
		static void Execute(Action handler)
		{
			try
			{
				handler();
			}
			catch (Exception e)
			{
				Debug.LogException(e is TargetInvocationException invocation ? invocation.InnerException : e);
			}
		}

		// Enters a value into the named input field (ending the edit), slider (number) or dropdown (option text or index).
		public static bool Type(string nameOrPath, string value)
		{
			GameObject go = Find(nameOrPath, g => Usable<InputField>(g) != null || Usable<Slider>(g) != null || Usable<Dropdown>(g) != null);
			if (go == null)
				return false;
			InputField input = Usable<InputField>(go);
			if (input != null)
			{
				input.Submit(value);
				return true;
			}
			Slider slider = Usable<Slider>(go);
			if (slider != null)
			{
				float number;
				if (!float.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out number))
					return false;
				slider.value = number;
				return true;
			}
			Dropdown dropdown = Usable<Dropdown>(go);
			int index = dropdown.options.FindIndex(o => o.text == value);
			if (index < 0 && !int.TryParse(value, out index))
				return false;
			dropdown.value = index;
			return true;
		}

		// Calls a public method on the first active, enabled component of the named type, as a button wired in a prefab would.
		// An object's name or path may stand for the type: the first of its components with the method is called.
		public static bool Call(string componentTypeName, string method, params string[] args)
		{
			foreach (GameObject root in PlayerLoop.Roots())
			{
				foreach (Component component in root.GetComponentsInChildren<Component>())
				{
					Type type = component.GetType();
					if (type.Name != componentTypeName && type.FullName != componentTypeName && !Matches(component.gameObject, componentTypeName))
						continue;
					if (component is Behaviour behaviour && !behaviour.enabled)
						continue;
					MethodInfo info = type.GetMethods(BindingFlags.Public | BindingFlags.Instance).FirstOrDefault(m => m.Name == method && m.GetParameters().Count(p => !p.IsOptional && !IsEventData(p)) <= args.Length && m.GetParameters().Length >= args.Length);
					if (info == null)
						continue;
					ParameterInfo[] parameters = info.GetParameters();
					object[] values = new object[parameters.Length];
					for (int i = 0; i < parameters.Length; i++)
					{
						if (i < args.Length)
							values[i] = ToType(args[i], parameters[i].ParameterType);
						else if (IsEventData(parameters[i]))
							values[i] = new PointerEventData(EventSystem.current);
						else
							values[i] = parameters[i].DefaultValue;
					}
					Execute(() => info.Invoke(component, values));
					return true;
				}
			}
			return false;
		}

		// An event trigger's handler gets the pointer data of the tap.
		static bool IsEventData(ParameterInfo parameter)
		{
			return typeof(BaseEventData).IsAssignableFrom(parameter.ParameterType) && parameter.ParameterType.IsAssignableFrom(typeof(PointerEventData));
		}

		static object ToType(string value, Type type)
		{
			if (type == typeof(string))
				return value;
			if (type.IsEnum)
				return Enum.Parse(type, value, true);
			return Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
		}

		static T Usable<T>(GameObject go) where T : Selectable
		{
			T selectable = go.GetComponent<T>();
			return selectable != null && selectable.IsActive() && selectable.IsInteractable() && !Blocked(go.transform) ? selectable : null;
		}

		static IEnumerable<T> Handlers<T>(GameObject go)
		{
			return go.GetComponents<T>().Where(h => !(h is Behaviour behaviour) || behaviour.isActiveAndEnabled);
		}

		static bool IsTappable(GameObject go)
		{
			if (!go.activeInHierarchy || Blocked(go.transform))
				return false;
			// Clicks, or presses on the project's own handlers; sliders, fields and dropdowns take Type instead.
			Component[] handlers = Handlers<IEventSystemHandler>(go).OfType<Component>().Where(h => h is IPointerClickHandler || (h is IPointerDownHandler && !(h is Selectable))).ToArray();
			if (handlers.Length == 0)
				return false;
			return handlers.Any(h => !(h is Selectable selectable) || selectable.IsInteractable());
		}

		// A CanvasGroup above that blocks raycasts or is fully transparent keeps taps off.
		static bool Blocked(Transform t)
		{
			for (; t != null; t = t.parent)
			{
				foreach (CanvasGroup group in t.GetComponents<CanvasGroup>())
				{
					if (!group.enabled)
						continue;
					if (!group.blocksRaycasts || group.alpha <= 0)
						return true;
					if (group.ignoreParentGroups)
						return false;
				}
			}
			return false;
		}

		// The object's name, with its index among the siblings of that name where names repeat.
		static string NameOf(Transform t)
		{
			if (t.parent == null)
				return t.name;
			List<Transform> same = Enumerable.Range(0, t.parent.childCount).Select(t.parent.GetChild).Where(s => s.name == t.name).ToList();
			return same.Count > 1 ? t.name + "[" + same.IndexOf(t) + "]" : t.name;
		}

		static string PathOf(Transform t, bool indexed = false)
		{
			string name = indexed ? NameOf(t) : t.name;
			return t.parent == null ? name : PathOf(t.parent, indexed) + "/" + name;
		}

		// By the plain names, or by the names as printed (with indices).
		static bool Matches(GameObject go, string nameOrPath)
		{
			string wanted = nameOrPath.Trim().TrimStart('/');
			foreach (string path in wanted.Contains('[') ? new[] { PathOf(go.transform), PathOf(go.transform, true) } : new[] { PathOf(go.transform) })
				if (path == wanted || path.EndsWith("/" + wanted, StringComparison.Ordinal))
					return true;
			return false;
		}

		// The first active object, in screen order, whose name or path ends with nameOrPath and which passes the filter.
		static GameObject Find(string nameOrPath, Func<GameObject, bool> filter)
		{
			if (string.IsNullOrEmpty(nameOrPath))
				return null;
			foreach (GameObject root in PlayerLoop.Roots())
			{
				foreach (Transform t in root.GetComponentsInChildren<Transform>())
				{
					if (Matches(t.gameObject, nameOrPath) && filter(t.gameObject))
						return t.gameObject;
				}
			}
			return null;
		}

		static void CollectTappables(Transform t, List<GameObject> tappables)
		{
			if (!t.gameObject.activeInHierarchy)
				return;
			if (IsTappable(t.gameObject))
				tappables.Add(t.gameObject);
			for (int i = 0; i < t.childCount; i++)
				CollectTappables(t.GetChild(i), tappables);
		}

		// The shortest path end that picks this object as the first tappable match.
		static string TapName(GameObject go, List<GameObject> tappables)
		{
			string[] parts = PathOf(go.transform, true).Split('/');
			for (int k = 1; k <= parts.Length; k++)
			{
				string suffix = string.Join("/", parts, parts.Length - k, k);
				if (tappables.First(g => Matches(g, suffix)) == go)
					return suffix;
			}
			return PathOf(go.transform, true);
		}

		static string Describe(GameObject go, List<GameObject> tappables)
		{
			StringBuilder sb = new StringBuilder();
			foreach (Component component in go.GetComponents<Component>())
			{
				if (component is Behaviour behaviour && !behaviour.enabled)
					continue;
				if (component is Graphic graphic && graphic.renderAlpha <= 0)
					continue;
				string text = null;
				if (component is Text label)
					text = label.text;
				else if (component is TMP_Text tmp)
					text = tmp.text;
				if (!string.IsNullOrEmpty(text))
					sb.Append(" \"").Append(text.Replace("\r", "").Replace("\n", " / ")).Append('"');
				if (component is Toggle toggle)
					sb.Append(toggle.isOn ? " [on]" : " [off]");
				else if (component is InputField input)
					sb.Append(" [input]");
				else if (component is Slider slider)
					sb.Append(string.Format(CultureInfo.InvariantCulture, " [slider {0} of {1}..{2}]", slider.value, slider.minValue, slider.maxValue));
				else if (component is Dropdown dropdown)
					sb.Append(" [choose: ").Append(string.Join(" | ", dropdown.options.Select(o => o.text))).Append(']');
				if (component is Selectable selectable && !selectable.IsInteractable())
					sb.Append(" [disabled]");
			}
			if (tappables.Contains(go))
			{
				string name = TapName(go, tappables);
				sb.Append(name == NameOf(go.transform) ? " [tap]" : " [tap: " + name + "]");
			}
			return sb.ToString();
		}

		static bool DumpObject(Transform t, int depth, List<GameObject> tappables, StringBuilder sb)
		{
			if (!t.gameObject.activeInHierarchy)
				return false;
			CanvasGroup group = t.GetComponent<CanvasGroup>();
			if (group != null && group.enabled && group.alpha <= 0)
				return false;
			string own = Describe(t.gameObject, tappables);
			int start = sb.Length;
			sb.Append(' ', depth * 2).Append(NameOf(t)).Append(own).Append('\n');
			bool shown = own.Length > 0;
			for (int i = 0; i < t.childCount; i++)
				shown |= DumpObject(t.GetChild(i), depth + 1, tappables, sb);
			if (!shown)
				sb.Length = start;
			return shown;
		}
	}
}
