/*
 * Reuses the single play module, taking an optional scene UI and reporting NetPlay as its type.
 */
using UnityEngine;

public class NetPlayModuleUI : SinglePlayModuleUI
{
	public NetPlayModuleUI()
	{
        this.sceneUI = null;
    }

    public NetPlayModuleUI(GamePlaySceneUI sUI)
    {
        this.sceneUI = sUI;
    }

	public override Match.PlayModuleType GetModuleType()
	{
		return Match.PlayModuleType.NetPlay;
	}
}
