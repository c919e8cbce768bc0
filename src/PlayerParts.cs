/// <summary>
/// The equipment a player model wears, which changes with his role (bat and helmet for the batter,
/// helmet for a runner, glove for a fielder).
/// </summary>
public class PlayerParts
{
	public PlayerParts(Match.Player player)
	{
		this.player = player;
	}

	Match.Player player;

	public E_PLAYER_POSITION wornRole { get; private set; }

	public void SwitchPartsRole()
	{
		wornRole = player.playerRole;
	}

	public void SwitchBatter2Runner()
	{
		wornRole = E_PLAYER_POSITION.ePP_RUNNER_1B;
	}
}
