/// <summary>
/// What a uniform or patch does: for each player group, the stats it adds.
/// </summary>
public class MyClubUniformPatchEffectData
{
	public class Effect
	{
		public int targetTID;
		public int addStatTID;
	}

	public int TID;
	public Effect[] effects;
}
