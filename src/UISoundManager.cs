using UnityEngine;

/// <summary>
/// Plays the UI's effect sounds through one AudioSource on the app root.
/// </summary>
public class UISoundManager
{
	private AudioSource source = null;
	private float volume = 1f;

	public void Initialize(GameObject goRoot)
	{
		source = goRoot.AddComponent<AudioSource>();
		source.playOnAwake = false;
	}

	public void Destroy()
	{
		if (null != source)
			Object.Destroy(source);
		source = null;
	}

	public void SetVolume(float value)
	{
		volume = value;
	}

	public void Play(UIEffectSound type, bool forcePlay = true, float fadeTime = 0f, float delayTime = 0f)
	{
		Play(type, 1f, forcePlay, fadeTime, delayTime);
	}

	/// <summary>
	/// A sound with no table row or clip is skipped.
	/// </summary>
	public void Play(UIEffectSound type, float volumeScale, bool forcePlay = true, float fadeTime = 0f, float delayTime = 0f)
	{
		if (null == source || (false == forcePlay && source.isPlaying))
			return;

		SoundData data = AppSound.GetSound(SoundGroupType.Effect, (int)type);
		if (null == data)
			return;

		AudioClip clip = Resources.Load<AudioClip>(data.rescName);
		if (null != clip)
			source.PlayOneShot(clip, volume * volumeScale);
	}

	public void Stop(UIEffectSound type, float fadeTime = 0f)
	{
		if (null != source)
			source.Stop();
	}
}
