/*
 * Eases the attached camera's field of view toward a target over fixed steps: Set arms the tween,
 * FixedUpdate advances it after the delay unless the match is paused, and Stop disarms it by
 * zeroing duration.
 */
using UnityEngine;

public class SmoothFov : MonoBehaviour {
	public float target;
	public float orig;
	public float delay;
	public float duration;
	public float playbackTime;
	public bool smooth = true;
	private Camera _myCamera;

	void Awake()
	{
		_myCamera = GetComponent<Camera>();
	}

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {

	}

	public void Set(float fOrig, float fTarget, float fDelay, float fDuration)
	{
		if (null == _myCamera)
		{
			return;
		}
		target = fTarget;
		delay = fDelay;
		duration = fDuration;
		playbackTime = 0;
		// A negative start value means the tween begins from the camera's current field of view.
		if (fOrig < 0)
		{
			orig = _myCamera.fieldOfView;
		}
		else
		{
			orig = fOrig;
		}
	}

	public void Stop()
	{
		playbackTime = 0;
		delay = 0;
		duration = 0;
	}
	
	void FixedUpdate ()
	{
		if(Match.Instance.gameMgr != null && Match.Instance.gameMgr.gameInfo.pause)
			return;
		
		if (null == _myCamera)
		{
			return;
		}

		if (duration <= 0)
		{
			return;
		}
		
		playbackTime += Time.fixedDeltaTime;

		if (delay > playbackTime)
		{
			return;
		}

		float tempV = (playbackTime - delay) / duration;
		// Maps progress 0..1 onto -pi/2..pi/2, and the atan, halving and +0.5 below give an
		// S-curve: progress 0.5 yields 0.5, while 0 and 1 give about -0.002 and 1.002, which Lerp
		// clamps.
		tempV = tempV * 3.1415926f - 0.5f * 3.1415926f;

		tempV = Mathf.Atan(tempV);

		tempV /= 2;

		tempV += 0.5f;

		float tempR = Mathf.Lerp(orig, target, tempV);

		_myCamera.fieldOfView = tempR;

		if (playbackTime - delay >= duration)
		{
			Stop();
		}

	}
}
