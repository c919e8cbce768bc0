/// <summary>
/// String table IDs named for the messages their callers open.
/// </summary>
public partial class StringData
{
	public const int STR_AUC_SEARCHNONE = 931930;		// no player fits the auction search
	public const int STR_CHALLENGE_CHECKTIME = 931931;	// the automatic play could not go on
}
