/// <summary>
/// Default user settings; each value is its row index in the UserSettingDefine table.
/// </summary>
public enum UserSettingDefineData
{
}
