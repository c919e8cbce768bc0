using System.Collections.Generic;

/// <summary>
/// One card of the Player table: who the player is, which card kind and class it is, where it
/// plays and its ability values.
/// </summary>
public class PlayerData
{
	public int cardTID;
	public int playerTID;
	public int nameStringID;
	public int year;
	public int teamTID;
	public int cardKindTID;
	public int cardClassTID;
	public int mainposition;
	public PlayerPitcherHand pitcherHand;
	public int overall;
	public int[] tendency;
	/// <summary>
	/// The pitch TID of each PitchType slot, 0 where the pitcher has none.
	/// </summary>
	public int[] pitchTIDs;
	/// <summary>
	/// The positions the player can field, each with its defence grade (PlayerDefinePositionGrade TID).
	/// </summary>
	public Dictionary<PlayerPosition, int> positionGrades = new Dictionary<PlayerPosition, int>();
	/// <summary>
	/// One value per PlayerStat up to PlayerStat.Max.
	/// </summary>
	public int[] stats = new int[(int)PlayerStat.Max];

	public string name { get { return StringPlayerTBL.GetString(nameStringID); } }

	public bool IsHaveTendency()
	{
		return null != tendency && 0 < tendency.Length && 0 < tendency[0];
	}
}
