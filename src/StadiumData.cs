/// <summary>
/// One row of the Stadium table.
/// </summary>
public class StadiumData
{
	/// <summary>
	/// What the stadium screen tells about the ground.
	/// </summary>
	public class Info
	{
		public string name;
		public string regionName;
		public int penceL;
		public int penceC;
		public int seatCount;
	}

	public int TID;
	public int abbrStringTID;
	public string icon;
	public bool isUsed;
	public Info info = new Info();
}
