/// <summary>
/// A data table that TableManager loads and empties.
/// </summary>
public interface ITable
{
	bool Initialize();

	void Destroy();
}
