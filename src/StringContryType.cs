/// <summary>
/// Language column of the string tables; the values are GameSetting.LANGUAGE's.
/// </summary>
public enum StringContryType
{
	Kor = GameSetting.LANGUAGE.KOR,
}
