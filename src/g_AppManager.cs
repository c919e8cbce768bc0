using UnityEngine;

/// <summary>
/// Per-frame input handling on Android and in the Windows editor, plus the AppData tick on every
/// platform.
/// </summary>
public class g_AppManager : MonoBehaviour
{
    float backTime = 0f;

	void Start ()
	{
	}

	// Update is called once per frame
	void Update ()
    {
        if (Application.platform == RuntimePlatform.Android ||
            Application.platform == RuntimePlatform.WindowsEditor)
        {
	        // Back is ignored during the card opening effect and throttled to once per 0.5
	        // unscaled seconds, so repeated presses do not pop several screens and paused time
	        // still counts.
	        if (Input.GetKeyDown(KeyCode.Escape))
	        {
                if (CardOpenFX.isActive)
                    return;

                if (Time.unscaledTime > backTime + 0.5f)
                {
                    backTime = Time.unscaledTime;
                    // toolbar에 esc 이벤트 처리
                    AppMaster.OnBack();
                }
            }


            // Reload Data Table
	        if (Input.GetKeyDown(KeyCode.F2))
	        {
		        // Destroy must come first, because Initialize returns early while the tables are
		        // still valid.
		        AppTables.Destroy();

		        AppTables.Initialize();

                // F2 key로 Reload 시 Loading scene으로 이동이 없으므로 Table Data를 새롭게 읽더라도,
                // 자체적으로 refresh하지 않으면, 필드가 null이 되는 현상이 발생,field cache & refresh가 필요
                if (Match.Instance.gameMgr != null)
                {
                    Match.Instance.gameMgr.gameCamera.ReloadCameraData();
                }
	        }
		    
            // Console
	        if (Input.GetKeyDown(KeyCode.Tab))
	        {
		        ConsoleUI.OnOff();
	        }
	    }

		// Runs every frame on every platform, outside the key checks.
		AppData.Update();
    }


	/// <summary>
	/// UIs are cleaned before AppData is destroyed.
	/// </summary>
	void OnDestroy()
	{
		MainUI.CleanUIs();

		AppData.Destroy();
	}
}
