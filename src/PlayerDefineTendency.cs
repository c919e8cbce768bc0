/// <summary>
/// Plain data holder with public fields; nothing here validates values, so callers own their
/// consistency.
/// </summary>
public class PlayerDefineTendency
{
	/// <summary>
	/// Table id of this tendency; descTID is a separate text id.
	/// </summary>
	public int tendencyTID;

	public string name;

	// 图标
	public string iconName;

	// 简单描述
	public int descTID;
	// -------------------初始化的配置--------------------
	// 攻防
	public int offDefType;

	// 情境类型
	public int situationType;

	// 情景类型所需的值
	public int situationValue;
	// -------------------初始化的配置--------------------
	// 实时机制的效果
	public PlayerTendencyEffect[] tendencyEffects;
}
