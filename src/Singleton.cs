/// <summary>
/// One shared instance per type, made on first use of Inst.
/// </summary>
public class Singleton<T> where T : class
{
	private static T instance;

	public static T Inst
	{
		get
		{
			if (null == instance)
				instance = System.Activator.CreateInstance(typeof(T), true) as T;
			return instance;
		}
	}
}
