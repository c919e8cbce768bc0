/*
 * Creates one "[DevLogTool]" object carrying this component on demand and keeps it across scene
 * loads.
 */
using UnityEngine;
using UnityEngine.UI;

[ExecuteInEditMode]
public class DevLogManager : MonoBehaviour {
    public static DevLogManager logTool { get; private set; }
    
    private void Initialize() {
        DontDestroyOnLoad(logTool);
    }

    public static void Active(GameObject parent) {
        GameObject prefabLogTool = GameObject.Find("[DevLogTool]");

        // The lookup is by name, so an existing object means nothing is created and logTool stays
        // unchanged.
        if (null == prefabLogTool) {
            prefabLogTool = new GameObject("[DevLogTool]");
            logTool = prefabLogTool.AddComponent<DevLogManager>();

            logTool.Initialize();

            GameObjectUtil.AttachObject(parent, prefabLogTool);
        }
    }
}
