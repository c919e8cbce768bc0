/// <summary>
/// One row of the TutorialGuidString table.
/// </summary>
public class TutorialGuidStringData
{
	public int TID;
	public int[] strings;
}
