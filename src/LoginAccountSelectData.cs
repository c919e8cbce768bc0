/// <summary>
/// One row of the LoginAccountSelect table.
/// </summary>
public class LoginAccountSelectData
{
	public int TID;
	public string buttonName;
	public bool isActive;
	public bool isAlertActive;
}
