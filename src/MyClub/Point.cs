namespace MyClub
{
	/// <summary>
	/// Remaining and used points are stored independently; no method keeps them in sync.
	/// </summary>
	public class Point
	{
		#region // コンストラクタ
		public Point()
		{
			Clear();
		}
		#endregion

		#region // アクセサ
		/// <summary>
		/// 使用済ポイント
		/// </summary>
		public int use { get; private set; } = 0;
		/// <summary>
		/// 残ポイント
		/// </summary>
		public int remain { get; private set; } = 0;
		/// <summary>
		/// 利用可能フラグ（残ポイント数チェック）
		/// </summary>
		public bool isUseable { get => 0 < this.remain; }
		#endregion

		#region // メソッド
		public void Clear()
		{
			this.use   = 0;
			this.remain = 0;
		}
		/// <summary>
		/// ポイントデータセット
		/// </summary>
		public void Apply(int remain, int use)
		{
			// Argument order is remain first, then use.
			SetRemain(remain);
			SetUse   (use);
		}
		/// <summary>
		/// 残ポイントセット
		/// </summary>
		public void SetRemain(int remain)
		{
			this.remain = remain;
		}
		/// <summary>
		/// 残ポイント加算
		/// </summary>
		public void AddRemain(int add)
		{
			this.remain = this.remain + add;
		}
		/// <summary>
		/// 残ポイント減算
		/// </summary>
		public void DelRemain(int del)
		{
			// No lower bound: removing more than remains goes negative, and isUseable then reports
			// false.
			this.remain = this.remain - del;
		}
		/// <summary>
		/// 使用済ポイントセット
		/// </summary>
		public void SetUse(int use)
		{
			this.use = use;
		}
		#endregion
	}
}
