/// <summary>
/// Match speeds by play mode; each value is its row index in the GameSpeed table.
/// </summary>
public enum GameSpeedType
{
	AutoPlay_Speed,
	AutoPlay_Throw_Speed,
	AutoPlay_Defense_Speed,
	Versus_Speed,
	Versus_Throw_Speed,
	Versus_Defense_Speed,
}
