// Stands in for the Unity engine: legacy Animation, a plain holder of play state (clips are blank and last no time).
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class AnimationState
	{
		internal AnimationClip m_Clip;
		public string name { get { return m_Clip.name; } }
		public float time { get; set; }
		public float length { get { return m_Clip.length; } }
	}

	public sealed class Animation : Behaviour
	{
		readonly Dictionary<string, AnimationState> m_States = new Dictionary<string, AnimationState>();
		AnimationClip m_Clip;
		string m_Playing;
		float m_PlayStart;
		int m_PlayFrame = -1;

		public AnimationClip clip
		{
			get
			{
				if (m_Clip == null)
					m_Clip = new AnimationClip { name = name };
				return m_Clip;
			}
			set { m_Clip = value; }
		}

		AnimationState State(string n)
		{
			AnimationState s;
			if (!m_States.TryGetValue(n, out s))
			{
				s = new AnimationState { m_Clip = clip.name == n ? clip : new AnimationClip { name = n } };
				m_States[n] = s;
			}
			return s;
		}

		public AnimationState this[string name] { get { return State(name); } }
		// Playing for the clip's length, and at least for the frame Play was called in.
		public bool isPlaying { get { return m_Playing != null && (Time.frameCount == m_PlayFrame || Time.time < m_PlayStart + State(m_Playing).length); } }
		public bool Play() { return Play(clip.name); }
		public bool Play(string animation)
		{
			m_Playing = animation;
			m_PlayStart = Time.time - State(animation).time;
			m_PlayFrame = Time.frameCount;
			return true;
		}
		public void Stop()
		{
			m_Playing = null;
			foreach (AnimationState s in m_States.Values)
				s.time = 0f;
		}
		public void Rewind()
		{
			foreach (AnimationState s in m_States.Values)
				s.time = 0f;
			m_PlayStart = Time.time;
		}
		public void Sample() { }
	}
}
