// Stands in for the Unity engine: MonoBehaviour, coroutines and yield instructions.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		[NonSerialized] internal bool m_Awoken;
		[NonSerialized] internal bool m_Started;
		[NonSerialized] internal bool m_Live;
		[NonSerialized] internal List<Coroutine> m_Coroutines = new List<Coroutine>();
		[NonSerialized] internal List<PlayerLoop.InvokeEntry> m_Invokes = new List<PlayerLoop.InvokeEntry>();

		public Coroutine StartCoroutine(IEnumerator routine) { return StartCoroutine(routine, null); }
		internal Coroutine StartCoroutine(IEnumerator routine, string methodName)
		{
			if (routine == null)
				throw new NullReferenceException("routine is null");
			if (m_GameObject == null || !m_GameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
				return null;
			}
			Coroutine co = new Coroutine(this, routine, methodName);
			m_Coroutines.Add(co);
			PlayerLoop.s_Coroutines.Add(co);
			co.Step();
			return co;
		}
		public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }
		public Coroutine StartCoroutine(string methodName, object value)
		{
			MethodInfo mi = Messages.Find(GetType(), methodName, value == null ? 0 : 1);
			if (mi == null)
			{
				Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
				return null;
			}
			IEnumerator e = (IEnumerator)mi.Invoke(this, value == null ? null : new[] { value });
			return StartCoroutine(e, methodName);
		}
		public void StopCoroutine(IEnumerator routine)
		{
			foreach (Coroutine co in m_Coroutines.ToArray())
				if (co.m_Routine == routine)
					co.Stop();
		}
		public void StopCoroutine(Coroutine routine)
		{
			if (routine != null)
				routine.Stop();
		}
		public void StopCoroutine(string methodName)
		{
			foreach (Coroutine co in m_Coroutines.ToArray())
				if (co.m_MethodName == methodName)
					co.Stop();
		}
		public void StopAllCoroutines()
		{
			foreach (Coroutine co in m_Coroutines.ToArray())
				co.Stop();
		}

		public void Invoke(string methodName, float time) { m_Invokes.Add(new PlayerLoop.InvokeEntry(methodName, Time.time + time, -1f)); }
		public void InvokeRepeating(string methodName, float time, float repeatRate) { m_Invokes.Add(new PlayerLoop.InvokeEntry(methodName, Time.time + time, repeatRate)); }
		public void CancelInvoke() { m_Invokes.Clear(); }
		public void CancelInvoke(string methodName) { m_Invokes.RemoveAll(i => i.m_Method == methodName); }

		public static void print(object message) { Debug.Log(message); }
	}

	public class YieldInstruction
	{
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal readonly MonoBehaviour m_Owner;
		internal readonly IEnumerator m_Routine;
		internal readonly string m_MethodName;
		readonly Stack<IEnumerator> m_Stack = new Stack<IEnumerator>();
		internal object m_Wait;
		internal float m_ResumeTime;
		internal int m_YieldFrame;
		internal bool m_Done;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
		{
			m_Owner = owner;
			m_Routine = routine;
			m_MethodName = methodName;
			m_Stack.Push(routine);
		}

		internal void Stop()
		{
			m_Done = true;
			m_Stack.Clear();
			m_Owner.m_Coroutines.Remove(this);
		}

		internal bool Ready(bool endOfFrame)
		{
			object w = m_Wait;
			// This stub has no rendering, so end of frame means the coroutine pass that
			// PlayerLoop.Tick runs after LateUpdate. Unity waits until the frame has been
			// rendered.
			if (w is WaitForEndOfFrame)
				return endOfFrame;
			if (endOfFrame)
				return false;
			if (w is WaitForSeconds s)
				return Time.time >= m_ResumeTime && Time.frameCount > m_YieldFrame;
			if (w is Coroutine c)
				return c.m_Done;
			if (w is AsyncOperation op)
				return op.isDone;
			return Time.frameCount > m_YieldFrame;
		}

		internal void Step()
		{
			while (!m_Done)
			{
				IEnumerator top = m_Stack.Peek();
				bool more;
				try
				{
					more = top.MoveNext();
				}
				catch (Exception e)
				{
					Debug.LogException(e);
					Stop();
					return;
				}
				if (m_Done)
					return;
				if (!more)
				{
					m_Stack.Pop();
					if (m_Stack.Count == 0)
					{
						Stop();
						foreach (Coroutine waiter in PlayerLoop.s_Coroutines.ToArray())
							if (waiter.m_Wait == this && !waiter.m_Done)
								waiter.Step();
						return;
					}
					continue;
				}
				object cur = top.Current;
				if (cur is IEnumerator nested)
				{
					m_Stack.Push(nested);
					continue;
				}
				m_Wait = cur;
				m_YieldFrame = Time.frameCount;
				if (cur is WaitForSeconds s)
					m_ResumeTime = Time.time + s.m_Seconds;
				return;
			}
		}
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float m_Seconds;
		public WaitForSeconds(float seconds) { m_Seconds = seconds; }
	}

	public sealed class WaitForEndOfFrame : YieldInstruction
	{
	}

	public class AsyncOperation : YieldInstruction
	{
		internal bool m_Done;
		internal float m_Progress;
		bool m_AllowSceneActivation = true;

		public bool isDone { get { return m_Done; } }
		public float progress { get { return m_Progress; } }
		public bool allowSceneActivation { get { return m_AllowSceneActivation; } set { m_AllowSceneActivation = value; } }
		internal void Complete()
		{
			m_Done = true;
			m_Progress = 1f;
		}
	}

	static class Messages
	{
		static readonly Dictionary<(Type, string, int), MethodInfo> s_Cache = new Dictionary<(Type, string, int), MethodInfo>();

		internal static MethodInfo Find(Type type, string name, int argc)
		{
			var key = (type, name, argc);
			MethodInfo found;
			if (s_Cache.TryGetValue(key, out found))
				return found;
			for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
			{
				foreach (MethodInfo mi in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (mi.Name == name && !mi.IsGenericMethodDefinition && mi.GetParameters().Length == argc)
					{
						found = mi;
						break;
					}
				if (found != null)
					break;
			}
			s_Cache[key] = found;
			return found;
		}

		internal static object Call(MonoBehaviour mb, string name) { return CallOn(mb, name); }

		internal static object CallOn(object mb, string name)
		{
			MethodInfo mi = Find(mb.GetType(), name, 0);
			if (mi == null)
				return null;
			try
			{
				return mi.Invoke(mb, null);
			}
			catch (TargetInvocationException e)
			{
				Debug.LogException(e.InnerException);
				return null;
			}
		}

		internal static bool Send(MonoBehaviour mb, string name, object arg)
		{
			MethodInfo mi = Find(mb.GetType(), name, 1);
			object[] args = new[] { arg };
			if (mi == null || (arg != null && !mi.GetParameters()[0].ParameterType.IsInstanceOfType(arg)))
			{
				mi = Find(mb.GetType(), name, 0);
				args = null;
			}
			if (mi == null)
				return false;
			try
			{
				object r = mi.Invoke(mb, args);
				if (r is IEnumerator e && mb.gameObject.activeInHierarchy)
					mb.StartCoroutine(e);
			}
			catch (TargetInvocationException e)
			{
				Debug.LogException(e.InnerException);
			}
			return true;
		}
	}
}
