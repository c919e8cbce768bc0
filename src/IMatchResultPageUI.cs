/// <summary>
/// A page of a mode on the match result screen.
/// </summary>
public interface IMatchResultPageUI
{
	void Apply(Match.DataManager matchMgr);
	void Reset();
}
