/// <summary>
/// A mission book the mission manager holds (growth missions, the hall of fame); Destroy empties
/// it.
/// </summary>
public interface IMission
{
	void Destroy();
}
