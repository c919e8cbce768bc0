/// <summary>
/// The animator of a player model; the motions themselves are the engine's.
/// </summary>
public class PlayerAnimation
{
	public PlayerAnimation()
	{
		parameter = new PlayerAnimationParameter();
	}

	public PlayerAnimationParameter parameter { get; private set; }

	public void Initialize()
	{
		parameter.Clear();
	}
}
