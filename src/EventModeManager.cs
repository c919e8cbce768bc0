/// <summary>
/// 이벤트 모드 매니저
/// </summary>
public class EventModeManager : Singleton<EventModeManager>
{
	public EventMode.ChampionshipManager champMgr { get; private set; }

	public EventModeManager()
	{
		champMgr = new EventMode.ChampionshipManager();
	}
}
