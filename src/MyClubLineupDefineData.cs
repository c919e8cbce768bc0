/// <summary>
/// A group of players an effect applies to: all, pitchers, batters or one position.
/// </summary>
public class MyClubLineupDefineData
{
	public enum TargetType
	{
		All = 0,
		Pitcher,
		Batter,
		Position,
	}

	public int TID;
	public int stringID;
	public TargetType targetType;
	/// <summary>
	/// For Position, the position.
	/// </summary>
	public int value;

	public bool IsAdjust(PlayerBase pBase)
	{
		if (null == pBase)
			return false;

		switch (targetType)
		{
			case TargetType.All: return true;
			case TargetType.Pitcher: return pBase.isPitcher;
			case TargetType.Batter: return false == pBase.isPitcher;
			case TargetType.Position: return (int)pBase.mainPosition == value;
		}
		return false;
	}
}
