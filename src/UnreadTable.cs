/// <summary>
/// A registered table whose rows no code reads: it keeps none, so it loads nothing.
/// </summary>
public class UnreadTable<T> : Singleton<T>, ITable where T : class
{
	public bool Initialize()
	{
		return true;
	}

	public void Destroy()
	{
	}
}
