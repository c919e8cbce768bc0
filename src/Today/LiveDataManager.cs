using System.Collections.Generic;

namespace Today
{
	/// <summary>
	/// Live prediction data by match number; adding a match again replaces it.
	/// </summary>
	public class LiveDataManager<T> where T : class, ILivePredictData
	{
		public Dictionary<int, T> dic { get; private set; }

		public void Initialize()
		{
			dic = new Dictionary<int, T>();
		}

		public void Add(T data)
		{
			dic[data.matchNumber] = data;
		}

		public T Get(int matchNumber)
		{
			T data;
			dic.TryGetValue(matchNumber, out data);
			return data;
		}

		public void Clear()
		{
			dic.Clear();
		}

		public void Destroy()
		{
			dic.Clear();
		}
	}
}
