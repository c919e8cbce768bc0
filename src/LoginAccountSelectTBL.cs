using System.Collections.Generic;

/// <summary>
/// The sign-in buttons of the login screen, read from the "LoginAccountSelect" table file.
/// Columns: TID, buttonName, isActive, isAlertActive.
/// </summary>
public class LoginAccountSelectTBL : Singleton<LoginAccountSelectTBL>, ITable
{
	private List<LoginAccountSelectData> lst = new List<LoginAccountSelectData>();

	public bool Initialize()
	{
		TableReader tableReader = new TableReader();
		if (!tableReader.Open("TBL", "LoginAccountSelect", false))
			return false;

		string[] elements;
		while (tableReader.ReadLine(out elements))
		{
			LoginAccountSelectData data = new LoginAccountSelectData();
			int i = 0;
			data.TID = int.Parse(elements[i++]);
			data.buttonName = elements[i++];
			data.isActive = 0 < int.Parse(elements[i++]);
			data.isAlertActive = 0 < int.Parse(elements[i++]);
			lst.Add(data);
		}
		tableReader.Close();
		return true;
	}

	public void Destroy()
	{
		lst.Clear();
	}

	public static LoginAccountSelectData GetData(int TID)
	{
		return Inst.lst.Find(a => a.TID == TID);
	}
}
