/*
 * Patch progress panel made of mostly write-only properties. They cover the phase label, the
 * downloaded-bytes text and its visibility, and the visibility, value and label of a top and a
 * bottom progress bar. Each property forwards to a Text or to a PatchProgressUI, and
 * LoginSceneUI's patch-state methods set them.
 */
using UnityEngine;
using UnityEngine.UI;

public class PatchStateUI : MonoBehaviour
{
	[SerializeField]
	private Text text_DownLoadPhase = null;
    [SerializeField]
    private Text text_DownloadedBytes = null;
    [SerializeField]
	private PatchProgressUI progress_Top = null;
	[SerializeField]
	private PatchProgressUI progress_Bottom = null;

	public string downLoadPhase { set { UIUtil.SetText(text_DownLoadPhase, value); } }
    public string downloadedBytes { set { UIUtil.SetText(text_DownloadedBytes, value); } }
    public bool downloadedBytesActive { set { UIUtil.SetActive(text_DownloadedBytes, value); } }
    public bool topActive { set { progress_Top.SetActive(value); } }
	public float topValue { get { return progress_Top.value; } set { progress_Top.value = value; } }
	public string topText { set { progress_Top.text = value; } }
	public bool bottomActive { set { progress_Bottom.SetActive(value); } }
	public float bottomValue { get { return progress_Bottom.value; } set { progress_Bottom.value = value; } }
	public string bottomText { set { progress_Bottom.text = value; } }
}
