using UnityEngine;

/// <summary>
/// Plays the background music through one looping AudioSource on the app root.
/// </summary>
public class UIBGMManager
{
	private AudioSource source = null;
	private BGMSoundType currType = BGMSoundType.Main;

	public void Initialize(GameObject goRoot)
	{
		source = goRoot.AddComponent<AudioSource>();
		source.playOnAwake = false;
		source.loop = true;
	}

	public void Destroy()
	{
		if (null != source)
			Object.Destroy(source);
		source = null;
	}

	public void SetVolume(float value)
	{
		if (null != source)
			source.volume = value;
	}

	public bool IsPlaying(BGMSoundType type)
	{
		return null != source && source.isPlaying && currType == type;
	}

	/// <summary>
	/// One of the menu tracks, Main up to Score, at random.
	/// </summary>
	public void PlayRandom()
	{
		Play((BGMSoundType)Random.Range((int)BGMSoundType.Main, (int)BGMSoundType.Score));
	}

	/// <summary>
	/// Without forcePlay a track already playing is left on.
	/// </summary>
	public void Play(BGMSoundType type, bool forcePlay = true, float fadeTime = 0f, float delayTime = 0f)
	{
		if (null == source || (false == forcePlay && IsPlaying(type)))
			return;

		SoundData data = AppSound.GetSound(SoundGroupType.BGM, (int)type);
		AudioClip clip = (null != data) ? Resources.Load<AudioClip>(data.rescName) : null;

		currType = type;
		source.clip = clip;
		if (null != clip)
			source.PlayDelayed(delayTime);
	}

	public void Stop(BGMSoundType type, float fadeTime = 0f)
	{
		if (currType == type)
			StopBGM();
	}

	public void StopBGM()
	{
		if (null != source)
			source.Stop();
	}
}
