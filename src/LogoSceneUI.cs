/*
 * Plays two logo videos in order into a render texture shown on a RawImage, then calls
 * onNextScene. Init clears the camera to black and hides every UI base; Clear restores depth-only
 * clearing and empties the clip list.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Video;
using System.Collections.Generic;

public class LogoSceneUI : UIManager
{
	public System.Action onNextScene = null;

	[SerializeField]
	public VideoPlayer videoPlayer;
	[SerializeField]
	public VideoClip[] clips;

	[SerializeField]
	private RawImage imageLogo;
	private int playIndex;
	private List<VideoClip> listClip;
	private RenderTexture renderTexture;

    public override void Init()
    {
		NewBases(2);

		base.Init();

		this.uiCamera.clearFlags = CameraClearFlags.SolidColor;
		this.uiCamera.backgroundColor = Color.black;

		this.SetActiveAll(false);

		// 초기화
		Initialize();
	}

	public override void Clear()
	{
		this.uiCamera.clearFlags = CameraClearFlags.Depth;
		listClip.Clear();
		base.Clear();
	}

	private bool Initialize()
	{
		playIndex = 0;
		listClip = new List<VideoClip>();
		// Only the first two clips are played, so clips must hold at least two entries.
		listClip.Add(clips[0]);
		listClip.Add(clips[1]);

		float volume = 1;
        videoPlayer.SetDirectAudioVolume(0, volume);
		videoPlayer.loopPointReached += EndReached;

		renderTexture = new RenderTexture((int)1280, (int)720, 100);
		imageLogo.texture = renderTexture;
		videoPlayer.targetTexture = renderTexture;

		// Calling EndReached directly starts clip 0, and each loop-point event plays the next
		// clip. After clip 1 ends, playIndex is 2, equal to the list count, so onNextScene fires.
		EndReached(videoPlayer);

		return true;
	}

	void EndReached(VideoPlayer vp)
    {
        if (playIndex < listClip.Count)
        {
            vp.clip = listClip[playIndex];
            vp.Play();
            playIndex++;

        }
		else
		{
			if(null != onNextScene)
				onNextScene();
		}
    }
}
