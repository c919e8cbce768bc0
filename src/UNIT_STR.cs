/// <summary>
/// String table IDs (String/UIString tables) of the fixed texts the versus screens show. The
/// 9319xx block is the versus UI's own; nothing else in the game uses it.
/// </summary>
public static class UNIT_STR
{
	public const int CANCEL                              = 931900;
	public const int NO_INFO                             = 931901;
	public const int NO_RECORD                           = 931902;
	public const int NON_RANK                            = 931903;
	public const int COMMON_RANK                         = 931904;	// {0}위
	public const int INFO_COMMON_ENPTYDATA               = 931905;	// -
	public const int MY_POINT_TEXT                       = 931906;	// {0} point
	public const int STAT_VS_WDL                         = 931907;	// {0}W {1}D {2}L

	public const int VS_READY                            = 931910;
	public const int VS_CONTINUE                         = 931911;
	public const int VS_MATHMAKING                       = 931912;
	public const int VS_MATCH_RESULT                     = 931913;
	public const int VS_TOP1                             = 931914;	// 1st
	public const int VS_RANK_NUM                         = 931915;	// {0}
	public const int VS_RANK_NO_RECORD                   = 931916;
	public const int VS_NAME_OMISSION                    = 931917;	// {0}...
	public const int VS_PLACEMENT_MATCH                  = 931918;
	public const int VS_PLACEMENT_MATCH_ROUND_COUNT      = 931919;	// {0}/{1}
	public const int VS_PLACEMENT_SKIP                   = 931920;
	public const int NOTIFY_VERSUS_PLACEMENT_MATCH       = 931921;
}
