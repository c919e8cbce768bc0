namespace Unit
{
	/// <summary>
	/// An item of a looping scroll; scrollIndex is the index it was applied with.
	/// </summary>
	public class UnitLoopScrollItem : UIBase
	{
		public int scrollIndex { get; protected set; }

		public virtual void Apply(int index)
		{
			scrollIndex = index;
		}
	}
}
