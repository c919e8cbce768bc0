using System;
using UnityEngine;

/// <summary>
/// Loads the game's assets and runs the patch steps of the login scene. The client carries its
/// assets in Resources (BundleMode.resources), so the patch list is empty and every step completes
/// at once with nothing to download.
/// </summary>
public class AssetManager : Singleton<AssetManager>
{
	public delegate void DownloadCompleteSign();

	public class Downloader
	{
		public ulong totalDownloadSize;
	}

	public BundleMode mode { get; private set; }
	public Downloader downloader { get; private set; }
	public bool isDownloading { get; private set; }
	public bool existOptionalPatch { get { return 0 < PatchAnalisysManager.GetPatchFileSize(PatchPhase.Optional); } }

	public Action<ulong, ulong> onDownLoading;
	public Action<float> onCachedAssetLoading;

	public AssetManager()
	{
		mode = BundleMode.resources;
		downloader = new Downloader();
	}

	/// <summary>
	/// Runs one patch step for the given phase and calls onComplete when it is done; the progress
	/// callbacks report the step as full.
	/// </summary>
	public void ExecutePatch(PatchState state, DownloadCompleteSign onComplete, PatchPhase phase = PatchPhase.Essential)
	{
		switch (state)
		{
			case PatchState.CachingPatch:
				if (null != onCachedAssetLoading)
					onCachedAssetLoading(1f);
				break;
			case PatchState.DownloadPatch:
				if (null != onDownLoading)
					onDownLoading(downloader.totalDownloadSize, downloader.totalDownloadSize);
				break;
		}

		if (null != onComplete)
			onComplete();
	}

	public T LoadAssetRes<T>(RESOURCE_TYPE type, string contents, string name) where T : UnityEngine.Object
	{
		return LoadAssetRes<T>(type, contents, string.Empty, name);
	}

	/// <summary>
	/// Loads type/contents/path/name from Resources; null when there is none.
	/// </summary>
	public T LoadAssetRes<T>(RESOURCE_TYPE type, string contents, string path, string name) where T : UnityEngine.Object
	{
		string fullPath = type.ToString();
		if (false == string.IsNullOrEmpty(contents))
			fullPath += "/" + contents;
		if (false == string.IsNullOrEmpty(path))
			fullPath += "/" + path;
		fullPath += "/" + name;

		return Resources.Load<T>(fullPath);
	}
}
