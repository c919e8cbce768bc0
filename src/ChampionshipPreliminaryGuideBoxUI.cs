/*
 * Guide popup showing a main text and an optional sub text. Open reuses a loaded instance or
 * activates a new one, then forces it active and reruns Init and Apply on every call, so the
 * labels are rewritten each time. Closing through Shuts or OnClose goes through MainUI.InactiveUI
 * rather than hiding the object directly.
 */
using UnityEngine;
using UnityEngine.UI;
using Unit;
using Lorrotix.UI;

public class ChampionshipPreliminaryGuideBoxUI : UIBase
{
	[SerializeField] private UnitStringUI stringUI;
	[SerializeField] private UILabel label_Guide;
	[SerializeField]  private UILabel label_SubGuide;

	public static void Open(string mainText, string subText = null)
	{
		ChampionshipPreliminaryGuideBoxUI ui = MainUI.GetUI<ChampionshipPreliminaryGuideBoxUI>(UI.ChampionshipPreliminaryGuideBoxUI);
		if (null == ui)
		{
			ui = MainUI.ActiveUI<ChampionshipPreliminaryGuideBoxUI>(UI.ChampionshipPreliminaryGuideBoxUI
			                                                        , new UIResc(2029)
			                                                        , 950, false, false);
		}
		if (null != ui)
		{
			ui.SetActive(true);
			ui.Init();
			ui.Apply(mainText, subText);
		}
	}

	public static void Close()
	{
		MainUI.InactiveUI<ChampionshipPreliminaryGuideBoxUI>(UI.ChampionshipPreliminaryGuideBoxUI);
	}

	public override void Init()
	{
		base.Init();

		UnitStringUI.Set(stringUI, 0, 992018);
	}

	public override bool Shuts()
	{
		OnClose();
		return true;
	}

	public void Apply(string mainText, string subText)
	{
		UIUtil.SetText(label_Guide, mainText);

		UIUtil.SetText(label_SubGuide, subText);
	}

	public void OnClose()
	{
		Close();
	}
}
