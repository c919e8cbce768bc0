/*
 * Reuses the single highlight module, taking an optional scene UI and reporting NetHighlight as
 * its type.
 */
using UnityEngine;

public class NetHighlightModuleUI : SingleHighlightModuleUI
{
	public NetHighlightModuleUI()
	{
        this.sceneUI = null;
	}

    public NetHighlightModuleUI(GamePlaySceneUI sUI)
    {
        this.sceneUI = sUI;
    }

	public override Match.PlayModuleType GetModuleType()
	{
		return Match.PlayModuleType.NetHighlight;
	}
}
