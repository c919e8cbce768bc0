// Stands in for the Unity engine: AudioSource, a plain holder of play state; clips are blank and last no time, a looping source plays until stopped.
namespace UnityEngine
{
	public sealed class AudioSource : Behaviour
	{
		bool m_Playing;
		float m_StartTime;
		int m_StartFrame = -1;

		public AudioClip clip { get; set; }
		public bool playOnAwake { get; set; } = true;
		public bool loop { get; set; }
		public float volume { get; set; } = 1f;
		public bool isPlaying
		{
			get { return m_Playing && clip != null && isActiveAndEnabled && Time.time >= m_StartTime && (loop || Time.frameCount == m_StartFrame || Time.time < m_StartTime + clip.length); }
		}
		public void Play() { PlayDelayed(0f); }
		public void PlayDelayed(float delay)
		{
			m_Playing = true;
			m_StartTime = Time.time + delay;
			m_StartFrame = delay > 0f ? -1 : Time.frameCount;
		}
		public void PlayOneShot(AudioClip clip, float volumeScale) { }
		public void Stop() { m_Playing = false; }
	}
}
