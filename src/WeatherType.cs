/// <summary>
/// The kind of weather a match is played in.
/// </summary>
public enum WeatherType
{
	Clear,
	Cloudy,
	Rain,
	Snow,
}
