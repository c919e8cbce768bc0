/*
 * Reuses the single view module, taking an optional scene UI and reporting NetView as its type.
 */
using UnityEngine;

public class NetViewModuleUI : SingleViewModuleUI
{
	public NetViewModuleUI()
	{
        this.sceneUI = null;
    }

    public NetViewModuleUI(GamePlaySceneUI sUI)
    {
        this.sceneUI = sUI;
    }

	public override Match.PlayModuleType GetModuleType()
	{
		return Match.PlayModuleType.NetView;
	}
}
