// Stands in for the Unity engine: the frame loop that calls MonoBehaviour messages, coroutines and deferred destroys.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class PlayerLoop
	{
		internal sealed class InvokeEntry
		{
			internal readonly string m_Method;
			internal float m_Time;
			internal readonly float m_Repeat;
			internal InvokeEntry(string method, float time, float repeat) { m_Method = method; m_Time = time; m_Repeat = repeat; }
		}

		internal static readonly List<Coroutine> s_Coroutines = new List<Coroutine>();
		static readonly List<MonoBehaviour> s_Behaviours = new List<MonoBehaviour>();
		static readonly List<Object> s_DestroyQueue = new List<Object>();
		static readonly List<KeyValuePair<Object, float>> s_TimedDestroys = new List<KeyValuePair<Object, float>>();
		internal static readonly List<Action> s_EndOfFrame = new List<Action>();
		internal static readonly List<Action> s_NextFrame = new List<Action>();

		// Raised once per frame after the MonoBehaviour Updates, for the plug-in replacements.
		public static event Action onUpdate;

		// One frame of dt seconds: Start, Update, coroutines and invokes, LateUpdate, end of frame, destroys, scene loads.
		public static void Tick(float dt)
		{
			// This tick has no FixedUpdate, physics or rendering step. A Unity frame calls
			// FixedUpdate before Update.
			Time.unscaledDeltaTime = dt;
			Time.unscaledTime += dt;
			Time.deltaTime = Math.Min(dt, Time.maximumDeltaTime) * Time.timeScale;
			Time.time += Time.deltaTime;
			Time.frameCount++;

			Action[] early = s_NextFrame.ToArray();
			s_NextFrame.Clear();
			foreach (Action a in early)
				a();
			FlushDestroys();

			RunStarts();
			foreach (MonoBehaviour mb in s_Behaviours.ToArray())
				if (mb.m_Started && mb.m_Live && !mb.m_Destroyed)
					Messages.Call(mb, "Update");
			if (onUpdate != null)
				onUpdate();
			RunCoroutines(false);
			RunInvokes();
			RunStarts();
			foreach (MonoBehaviour mb in s_Behaviours.ToArray())
				if (mb.m_Started && mb.m_Live && !mb.m_Destroyed)
					Messages.Call(mb, "LateUpdate");
			RunCoroutines(true);

			for (int i = s_TimedDestroys.Count - 1; i >= 0; i--)
				if (s_TimedDestroys[i].Value <= Time.time)
				{
					QueueDestroy(s_TimedDestroys[i].Key);
					s_TimedDestroys.RemoveAt(i);
				}
			FlushDestroys();
			while (s_EndOfFrame.Count > 0)
			{
				Action[] actions = s_EndOfFrame.ToArray();
				s_EndOfFrame.Clear();
				foreach (Action a in actions)
					a();
				FlushDestroys();
			}
		}

		// Destroys every object and clears the queues, the scene and the clock (onUpdate stays).
		public static void Reset()
		{
			foreach (GameObject go in GameObject.s_All.ToArray())
				if (!go.m_Destroyed && go.transform.m_Parent == null)
					DestroyNow(go);
			GameObject.s_All.Clear();
			s_Behaviours.Clear();
			s_Coroutines.Clear();
			s_DestroyQueue.Clear();
			s_TimedDestroys.Clear();
			s_EndOfFrame.Clear();
			s_NextFrame.Clear();
			SceneManagement.SceneManager.Reset();
			Time.time = Time.deltaTime = Time.unscaledTime = Time.unscaledDeltaTime = 0f;
			Time.timeScale = 1f;
			Time.frameCount = 0;
		}

		// The scene's root GameObjects (DontDestroyOnLoad ones included), in creation order.
		public static GameObject[] Roots()
		{
			return GameObject.s_All.Where(g => !g.m_Destroyed && !g.m_IsPrefab && g.transform.m_Parent == null).ToArray();
		}

		internal static int RootIndex(Transform t) { return Array.IndexOf(Roots(), t.m_GameObject); }

		static void RunStarts()
		{
			for (int pass = 0; pass < 8; pass++)
			{
				MonoBehaviour[] pending = s_Behaviours.Where(mb => !mb.m_Started && mb.m_Live && !mb.m_Destroyed).ToArray();
				if (pending.Length == 0)
					return;
				foreach (MonoBehaviour mb in pending)
				{
					if (mb.m_Started || !mb.m_Live || mb.m_Destroyed)
						continue;
					mb.m_Started = true;
					object r = Messages.Call(mb, "Start");
					if (r is IEnumerator e && !mb.m_Destroyed && mb.gameObject.activeInHierarchy)
						mb.StartCoroutine(e, "Start");
				}
			}
		}

		static void RunCoroutines(bool endOfFrame)
		{
			foreach (Coroutine co in s_Coroutines.ToArray())
			{
				if (co.m_Done)
					continue;
				MonoBehaviour owner = co.m_Owner;
				if (owner.m_Destroyed || owner.m_GameObject == null || !owner.m_GameObject.activeInHierarchy)
				{
					co.Stop();
					continue;
				}
				if (co.Ready(endOfFrame))
					co.Step();
			}
			s_Coroutines.RemoveAll(c => c.m_Done);
		}

		static void RunInvokes()
		{
			foreach (MonoBehaviour mb in s_Behaviours.ToArray())
			{
				if (mb.m_Invokes.Count == 0 || mb.m_Destroyed)
					continue;
				foreach (InvokeEntry e in mb.m_Invokes.ToArray())
				{
					if (e.m_Time > Time.time || !mb.m_Invokes.Contains(e))
						continue;
					if (e.m_Repeat > 0f)
						e.m_Time += e.m_Repeat;
					else
						mb.m_Invokes.Remove(e);
					if (Messages.Find(mb.GetType(), e.m_Method, 0) == null)
						Debug.LogError("Trying to Invoke method: " + mb.GetType().Name + "." + e.m_Method + " couldn't be called.");
					else
						Messages.Call(mb, e.m_Method);
					if (mb.m_Destroyed)
						break;
				}
			}
		}

		static void Refresh(MonoBehaviour mb)
		{
			if (mb.m_Destroyed || mb.m_GameObject == null)
				return;
			bool active = mb.m_GameObject.activeInHierarchy;
			if (active && !mb.m_Awoken)
			{
				mb.m_Awoken = true;
				Messages.Call(mb, "Awake");
				if (mb.m_Destroyed)
					return;
				active = mb.m_GameObject.activeInHierarchy;
			}
			bool want = active && mb.m_Enabled;
			if (want && !mb.m_Live)
			{
				mb.m_Live = true;
				Messages.Call(mb, "OnEnable");
			}
			else if (!want && mb.m_Live)
			{
				mb.m_Live = false;
				Messages.Call(mb, "OnDisable");
			}
		}

		internal static void ComponentAdded(Component c)
		{
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb == null)
				return;
			s_Behaviours.Add(mb);
			Refresh(mb);
		}

		internal static void Register(MonoBehaviour mb) { s_Behaviours.Add(mb); }

		internal static void EnabledChanged(Behaviour b, bool value)
		{
			if (b is MonoBehaviour mb)
				Refresh(mb);
		}

		internal static void ActivationChanged(GameObject go, bool active)
		{
			foreach (Component c in go.m_Components.ToArray())
				if (c is MonoBehaviour mb)
				{
					Refresh(mb);
					if (!active)
						mb.StopAllCoroutines();
				}
			foreach (Transform child in go.transform.m_Children.ToArray())
				if (child.m_GameObject.m_ActiveSelf && !child.m_Destroyed)
					ActivationChanged(child.m_GameObject, active);
		}

		internal static void SetPrefab(GameObject go, bool prefab)
		{
			go.m_IsPrefab = prefab;
			foreach (Transform child in go.transform.m_Children)
				SetPrefab(child.m_GameObject, prefab);
		}

		internal static void QueueDestroy(Object obj)
		{
			if (obj.m_DestroyQueued)
				return;
			obj.m_DestroyQueued = true;
			s_DestroyQueue.Add(obj);
		}

		internal static void DestroyLater(Object obj, float t) { s_TimedDestroys.Add(new KeyValuePair<Object, float>(obj, Time.time + t)); }

		static void FlushDestroys()
		{
			while (s_DestroyQueue.Count > 0)
			{
				Object[] batch = s_DestroyQueue.ToArray();
				s_DestroyQueue.Clear();
				foreach (Object o in batch)
					DestroyNow(o);
			}
		}

		internal static void DestroyNow(Object obj)
		{
			if (obj.m_Destroyed)
				return;
			if (obj is GameObject go)
			{
				if (go.transform.m_Parent != null)
					go.transform.m_Parent.m_Children.Remove(go.transform);
				List<GameObject> tree = new List<GameObject>();
				Collect(go, tree);
				foreach (GameObject g in tree)
					foreach (Component c in g.m_Components.ToArray())
						if (c is MonoBehaviour mb && mb.m_Live)
						{
							mb.m_Live = false;
							Messages.Call(mb, "OnDisable");
						}
				foreach (GameObject g in tree)
					foreach (Component c in g.m_Components.ToArray())
						if (c is MonoBehaviour mb && mb.m_Awoken && !mb.m_Destroyed)
							Messages.Call(mb, "OnDestroy");
				foreach (GameObject g in tree)
				{
					foreach (Component c in g.m_Components)
						Forget(c);
					g.m_Destroyed = true;
					GameObject.s_All.Remove(g);
				}
			}
			else if (obj is Component comp)
			{
				if (comp is Transform)
				{
					Debug.LogError("Destroying the transform component is not allowed.");
					return;
				}
				if (comp is MonoBehaviour mb)
				{
					if (mb.m_Live)
					{
						mb.m_Live = false;
						Messages.Call(mb, "OnDisable");
					}
					if (mb.m_Awoken)
						Messages.Call(mb, "OnDestroy");
				}
				Forget(comp);
				if (comp.m_GameObject != null)
					comp.m_GameObject.m_Components.Remove(comp);
			}
			else
				obj.m_Destroyed = true;
		}

		static void Collect(GameObject go, List<GameObject> tree)
		{
			tree.Add(go);
			foreach (Transform child in go.transform.m_Children.ToArray())
				Collect(child.m_GameObject, tree);
		}

		static void Forget(Component c)
		{
			c.m_Destroyed = true;
			if (c is MonoBehaviour mb)
			{
				mb.StopAllCoroutines();
				mb.m_Invokes.Clear();
				s_Behaviours.Remove(mb);
			}
		}
	}
}
