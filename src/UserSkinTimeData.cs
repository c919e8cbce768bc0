using System;

/// <summary>
/// 스킨 시간 데이터
/// </summary>
public class UserSkinTimeData
{
    public int month;           // 1~12 월
    public int[] times;         // 0~23 시
                                // morning 1hh / afternoon 2hh / night 3hh 

    public SkinTime GetTime()
    {
        // Uses device local time, so the result depends on the player's clock and time zone.
        int hour = DateTime.Now.Hour;

        // morning 1 ~ 2 hh
        if (times[0] <= hour && hour < times[1])
            return SkinTime.Morning;

        // afternoon 2 ~ 3 hh
        else if (times[1] <= hour && hour < times[2])
            return SkinTime.Afternoon;

        // night 3 ~ 1 hh 
        else
            return SkinTime.Night;
    }
}
