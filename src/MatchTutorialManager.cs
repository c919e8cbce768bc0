using System.Collections.Generic;

/// <summary>
/// The match tutorials, one per group of the tutorial table, and whether the user cleared them.
/// </summary>
public class MatchTutorialManager
{
	public List<MatchTutorial> tutorials { get; private set; }

	/// <summary>
	/// Groups are numbered from 1; each becomes a tutorial with its clear state.
	/// </summary>
	public void Initialize()
	{
		tutorials = new List<MatchTutorial>();
		for (int group = 1; tutorials.Count < MatchTutorialTBL.count; ++group)
		{
			List<MatchTutorialData> datas = MatchTutorialTBL.GetDatas(group);
			if (null == datas)
				break;
			tutorials.Add(new MatchTutorial(datas));
		}
	}

	public bool isAllClear
	{
		get
		{
			if (null == tutorials)
				return false;

			foreach (MatchTutorial tutorial in tutorials)
			{
				if (false == tutorial.isClear)
					return false;
			}
			return true;
		}
	}
}
