/// <summary>
/// Plain record of an integer id, a text value and an integer type code.
/// </summary>
public class ServerAlertStringData
{
    public int		TID;
    public string	value;
    public int		type;
}
