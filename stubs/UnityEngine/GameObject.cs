// Stands in for the Unity engine: GameObject.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal static readonly List<GameObject> s_All = new List<GameObject>();
		internal readonly List<Component> m_Components = new List<Component>();
		internal bool m_ActiveSelf = true;
		internal bool m_DontDestroyOnLoad;
		internal bool m_IsPrefab;
		string m_Tag = "Untagged";

		public GameObject() : this("New Game Object") { }
		public GameObject(string name) : this(name, new Type[0]) { }
		public GameObject(string name, params Type[] components)
		{
			this.name = name;
			bool rect = components.Any(t => typeof(RectTransform).IsAssignableFrom(t));
			Transform tr = rect ? new RectTransform() : new Transform();
			tr.m_GameObject = this;
			m_Components.Add(tr);
			s_All.Add(this);
			foreach (Type t in components)
				if (!typeof(Transform).IsAssignableFrom(t))
					AddComponent(t);
		}

		internal GameObject(bool registered)
		{
			if (registered)
				s_All.Add(this);
		}

		public Transform transform { get { return (Transform)m_Components[0]; } }
		public GameObject gameObject { get { return this; } }
		/// <summary>
		/// Any int is stored here, unlike Unity, which accepts only layers 0 to 31 and logs an
		/// error otherwise.
		/// </summary>
		public int layer { get; set; }
		/// <summary>
		/// Any string is accepted here, unlike Unity, which throws when the tag is not defined in
		/// the tag manager.
		/// </summary>
		public string tag { get { return m_Tag; } set { m_Tag = value; } }
		public bool CompareTag(string tag) { return m_Tag == tag; }
		public bool activeSelf { get { return m_ActiveSelf; } }
		public bool activeInHierarchy
		{
			get
			{
				return !m_Destroyed && !m_IsPrefab && ActiveChain;
			}
		}
		internal bool ActiveChain
		{
			get
			{
				for (Transform t = transform; t != null; t = t.m_Parent)
					if (!t.m_GameObject.m_ActiveSelf)
						return false;
				return true;
			}
		}

		public void SetActive(bool value)
		{
			if (m_ActiveSelf == value)
				return;
			bool before = activeInHierarchy;
			m_ActiveSelf = value;
			bool after = activeInHierarchy;
			if (before != after)
				PlayerLoop.ActivationChanged(this, after);
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type componentType)
		{
			if (typeof(Transform).IsAssignableFrom(componentType))
			{
				if (componentType == typeof(RectTransform) && !(transform is RectTransform))
					return transform.ReplaceWithRect();
				return componentType.IsInstanceOfType(transform) ? null : transform;
			}
			foreach (RequireComponent rc in componentType.GetCustomAttributes(typeof(RequireComponent), true))
				foreach (Type req in rc.m_Types)
					if (req != null && GetComponent(req) == null)
						AddComponent(req);
			Component c = (Component)Activator.CreateInstance(componentType, true);
			c.m_GameObject = this;
			m_Components.Add(c);
			PlayerLoop.ComponentAdded(c);
			return c;
		}

		public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
		public Component GetComponent(Type type)
		{
			foreach (Component c in m_Components)
				if (!c.m_Destroyed && type.IsInstanceOfType(c))
					return c;
			return null;
		}
		public T[] GetComponents<T>() { return GetComponents(typeof(T)).Cast<T>().ToArray(); }
		public void GetComponents<T>(List<T> results) { results.Clear(); results.AddRange(GetComponents<T>()); }
		public Component[] GetComponents(Type type) { return m_Components.Where(c => !c.m_Destroyed && type.IsInstanceOfType(c)).ToArray(); }
		public T GetComponentInChildren<T>() { return GetComponentInChildren<T>(false); }
		public T GetComponentInChildren<T>(bool includeInactive) { return (T)(object)GetComponentInChildren(typeof(T), includeInactive); }
		public Component GetComponentInChildren(Type type) { return GetComponentInChildren(type, false); }
		public Component GetComponentInChildren(Type type, bool includeInactive) { return GetComponentsInChildren(type, includeInactive).FirstOrDefault(); }
		public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }
		public T[] GetComponentsInChildren<T>(bool includeInactive) { return GetComponentsInChildren(typeof(T), includeInactive).Cast<T>().ToArray(); }
		public void GetComponentsInChildren<T>(List<T> results) { GetComponentsInChildren(false, results); }
		public void GetComponentsInChildren<T>(bool includeInactive, List<T> results) { results.Clear(); results.AddRange(GetComponentsInChildren<T>(includeInactive)); }
		public Component[] GetComponentsInChildren(Type type) { return GetComponentsInChildren(type, false); }
		public Component[] GetComponentsInChildren(Type type, bool includeInactive)
		{
			List<Component> found = new List<Component>();
			CollectInChildren(this, type, includeInactive, found);
			return found.ToArray();
		}
		static void CollectInChildren(GameObject go, Type type, bool includeInactive, List<Component> found)
		{
			if (!includeInactive && !go.ActiveChain)
				return;
			found.AddRange(go.GetComponents(type));
			foreach (Transform child in go.transform.m_Children.ToArray())
				CollectInChildren(child.m_GameObject, type, includeInactive, found);
		}
		public T GetComponentInParent<T>() { return GetComponentInParent<T>(false); }
		public T GetComponentInParent<T>(bool includeInactive) { return (T)(object)GetComponentInParent(typeof(T), includeInactive); }
		public Component GetComponentInParent(Type type) { return GetComponentInParent(type, false); }
		public Component GetComponentInParent(Type type, bool includeInactive) { return GetComponentsInParent(type, includeInactive).FirstOrDefault(); }
		public T[] GetComponentsInParent<T>() { return GetComponentsInParent<T>(false); }
		public T[] GetComponentsInParent<T>(bool includeInactive) { return GetComponentsInParent(typeof(T), includeInactive).Cast<T>().ToArray(); }
		public Component[] GetComponentsInParent(Type type, bool includeInactive)
		{
			List<Component> found = new List<Component>();
			for (Transform t = transform; t != null; t = t.m_Parent)
				if (includeInactive || t.m_GameObject.ActiveChain)
					found.AddRange(t.m_GameObject.GetComponents(type));
			return found.ToArray();
		}

		public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }
		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			bool any = false;
			foreach (Component c in m_Components.ToArray())
				if (c is MonoBehaviour mb && !c.m_Destroyed)
					any |= Messages.Send(mb, methodName, value);
			if (!any && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		public static GameObject Find(string name)
		{
			if (string.IsNullOrEmpty(name))
				return null;
			if (name.Contains("/"))
			{
				string path = name.TrimStart('/');
				foreach (GameObject root in PlayerLoop.Roots())
				{
					if (!root.activeInHierarchy)
						continue;
					int slash = path.IndexOf('/');
					if (slash < 0 ? root.name == path : root.name == path.Substring(0, slash))
					{
						if (slash < 0)
							return root;
						Transform t = root.transform.Find(path.Substring(slash + 1));
						if (t != null && t.gameObject.activeInHierarchy)
							return t.gameObject;
					}
				}
				return null;
			}
			foreach (GameObject go in s_All.ToArray())
				if (go.name == name && go.activeInHierarchy)
					return go;
			return null;
		}
		/// <summary>
		/// Returns an empty array for any tag no active object carries, where Unity throws if the
		/// tag is not defined.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag) { return s_All.Where(g => g.activeInHierarchy && g.m_Tag == tag).ToArray(); }
	}

	public enum SendMessageOptions
	{
		RequireReceiver = 0,
		DontRequireReceiver = 1
	}
}
