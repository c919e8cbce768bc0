// Stands in for the Unity engine: UnityEvent and UnityAction.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
	public delegate void UnityAction();
	public delegate void UnityAction<T0>(T0 arg0);
	public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);

	[Serializable]
	public abstract class UnityEventBase
	{
		/// <summary>
		/// Holds only listeners added from code. This stub has no persistent calls, which Unity's
		/// UnityEvent serializes from the inspector and also invokes.
		/// </summary>
		[NonSerialized] readonly List<Delegate> m_Calls = new List<Delegate>();

		protected void AddCall(Delegate call) { m_Calls.Add(call); }
		protected void RemoveCall(Delegate call) { m_Calls.Remove(call); }
		protected Delegate[] Calls() { return m_Calls.ToArray(); }
		public void RemoveAllListeners() { m_Calls.Clear(); }
	}

	[Serializable]
	public class UnityEvent : UnityEventBase
	{
		public void AddListener(UnityAction call) { AddCall(call); }
		public void RemoveListener(UnityAction call) { RemoveCall(call); }
		public void Invoke()
		{
			foreach (Delegate d in Calls())
				((UnityAction)d)();
		}
	}

	[Serializable]
	public class UnityEvent<T0> : UnityEventBase
	{
		public void AddListener(UnityAction<T0> call) { AddCall(call); }
		public void RemoveListener(UnityAction<T0> call) { RemoveCall(call); }
		public void Invoke(T0 arg0)
		{
			foreach (Delegate d in Calls())
				((UnityAction<T0>)d)(arg0);
		}
	}

	[Serializable]
	public class UnityEvent<T0, T1> : UnityEventBase
	{
		public void AddListener(UnityAction<T0, T1> call) { AddCall(call); }
		public void RemoveListener(UnityAction<T0, T1> call) { RemoveCall(call); }
		public void Invoke(T0 arg0, T1 arg1)
		{
			foreach (Delegate d in Calls())
				((UnityAction<T0, T1>)d)(arg0, arg1);
		}
	}
}
