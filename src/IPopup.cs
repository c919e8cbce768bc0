/// <summary>
/// Contract for a popup that can be opened and closed.
/// </summary>
public interface IPopup
{
	void Open();
	void Close();
}
