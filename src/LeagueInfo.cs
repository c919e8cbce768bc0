/// <summary>
/// What the league keeps of one of its players: its number in the team and how far it has
/// healed.
/// </summary>
public class LeagueInfo
{
	public LeagueInfo(int uid, int heal)
	{
		this.uid = uid;
		this.heal = heal;
	}

	public int uid { get; private set; }
	public int heal { get; private set; }
}
