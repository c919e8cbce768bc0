/// <summary>
/// One row of the TimeSetting table.
/// </summary>
public class TimeSettingData
{
	public int TID;
	public int nameTID;
}
