/// <summary>
/// Reads only the first row of the common-define table into a single ChallengeDefineData built from
/// six int columns. Any exception while opening, reading or parsing makes loading return false. An
/// empty table leaves data unset but still returns true.
/// </summary>
public class ChallengeDefineTBL : Singleton<ChallengeDefineTBL>, ITable
{
	public ChallengeDefineData data { get; private set; }

	public void Destroy()
    {
		data = null;
	}

	public bool Initialize()
	{
		return LoadData("TBL", "ChallengeCommonDefine");
	}

	bool LoadData(string path, string file)
	{
		try
		{
			TableReader reader = new TableReader();
			if (false == reader.Open(path, file))
			{
				return false;
			}

			string[] cols;
			int index;
			if (reader.ReadLine(out cols))
			{
				index = 0;

				data = new ChallengeDefineData(
					int.Parse(cols[index++]),
					int.Parse(cols[index++]),
					int.Parse(cols[index++]),
					int.Parse(cols[index++]),
					int.Parse(cols[index++]),
					int.Parse(cols[index++])
					);
			}

			reader.Close();
		}
		catch
		{
			return false;
		}

		return true;
	}
}
