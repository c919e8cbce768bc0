/// <summary>
/// Plain record describing one weather setting, with its probability, temperature range and icon
/// name.
/// </summary>
public class WeatherSettingData
{
    public int TID;
    public WeatherType weatherType;
    public int nameTID;

    public int prob;    // 出現確率
    public int temp_Min;
    public int temp_Max;
    public bool weatherActive;

    public string weatherIcon;
}
