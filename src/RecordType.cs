/// <summary>
/// What a player record counts: a batter's or a pitcher's play, a season total, or the card's
/// real-life record.
/// </summary>
public enum RecordType
{
	Batter,
	Pitcher,
	Total,
	Real,
}
