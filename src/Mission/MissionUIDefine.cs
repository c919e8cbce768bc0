/// <summary>
/// Shared enums for mission screens: progress states, five mission kinds, a sort key, and tab and
/// sub-tab selectors; where present, Max sits last, so its value equals the count of real members.
/// </summary>
public enum MissionState
{
    Processing,                         //진행중
    Reward,                             //달성
    Completed,                          //보상받음
    Max
}

public enum MissionType
{ 
    Alpha,
    Beta,
    Gamma,
    Delta,
    Epsilon,
    Max
}

namespace Mission
{
    public enum MissionSort
    {
        Group,
    }

}

namespace MissionBox
{
    public enum MissionSubTab
    {
        All,
        Reward,
        Max,
    }
    public enum MissionTab
    { 
        Daily,
        Guide,
        Event,
        Max,
    }
}
