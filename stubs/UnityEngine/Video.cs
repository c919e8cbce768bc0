// Stands in for the Unity engine: VideoPlayer and VideoClip; a blank clip plays for no time and then reports its end.
using System;

namespace UnityEngine.Video
{
	public sealed class VideoClip : Object
	{
		public double length { get { return 0d; } }
	}

	public sealed class VideoPlayer : Behaviour
	{
		public delegate void EventHandler(VideoPlayer source);

		[field: NonSerialized] public event EventHandler loopPointReached;

		bool m_Playing;
		double m_Start;
		int m_Serial;

		public VideoClip clip { get; set; }
		public RenderTexture targetTexture { get; set; }
		public bool isPlaying { get { return m_Playing; } }
		/// <summary>
		/// Ignores both arguments; Unity sets the volume of that audio track.
		/// </summary>
		public void SetDirectAudioVolume(ushort trackIndex, float volume) { }
		public void Play()
		{
			m_Playing = true;
			m_Start = Time.time;
			int serial = ++m_Serial;
			PlayerLoop.s_NextFrame.Add(() => Check(serial));
		}
		void Check(int serial)
		{
			if (serial != m_Serial || !m_Playing || this == null)
				return;
			if (!isActiveAndEnabled || Time.time - m_Start < (clip == null ? 0d : clip.length))
			{
				PlayerLoop.s_NextFrame.Add(() => Check(serial));
				return;
			}
			m_Playing = false;
			if (loopPointReached != null)
				loopPointReached(this);
		}
	}
}
