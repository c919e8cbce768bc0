/// <summary>
/// Steps of a swing in time order, so a range of steps can be walked with ++.
/// </summary>
public enum batter_hitstep
{
	ready = 0,
	hit,
	swing,
}
