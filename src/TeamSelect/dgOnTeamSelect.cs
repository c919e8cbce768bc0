namespace TeamSelect
{
	/// <summary>
	/// A team picker's team changed.
	/// </summary>
	public delegate void dgOnTeamSelect(TeamBase teamBase);
}
