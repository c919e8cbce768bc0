/// <summary>
/// The base a fielder acts on; the values match BaseType.
/// </summary>
public enum DEFENSE_ACTION_BASE
{
	None = 0,
	Base1,
	Base2,
	Base3,
	BaseH,
}
