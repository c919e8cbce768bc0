/// <summary>
/// The swing a batter makes.
/// </summary>
public enum batter_swing
{
	none = 0,
	hit_normal,
	hit_power,
	bunt_swing,
	hit_homerun_1,
	hit_homerun_2,
}
