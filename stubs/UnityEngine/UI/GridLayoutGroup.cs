// Stands in for Unity's UI (UGUI): GridLayoutGroup, placing its children in cells row by row.
namespace UnityEngine.UI
{
	/// <summary>
	/// Cells always start in the upper-left corner and fill row by row; Unity's startCorner and
	/// startAxis settings have no counterpart here.
	/// </summary>
	public class GridLayoutGroup : LayoutGroup
	{
		public enum Constraint
		{
			Flexible = 0,
			FixedColumnCount = 1,
			FixedRowCount = 2
		}

		[SerializeField]
		protected Vector2 m_CellSize = new Vector2(100, 100);

		[SerializeField]
		protected Vector2 m_Spacing = Vector2.zero;

		[SerializeField]
		protected Constraint m_Constraint = Constraint.Flexible;

		[SerializeField]
		protected int m_ConstraintCount = 2;

		public Vector2 cellSize
		{
			get { return m_CellSize; }
			set { m_CellSize = value; }
		}

		public Vector2 spacing
		{
			get { return m_Spacing; }
			set { m_Spacing = value; }
		}

		public Constraint constraint
		{
			get { return m_Constraint; }
			set { m_Constraint = value; }
		}

		public int constraintCount
		{
			get { return m_ConstraintCount; }
			set { m_ConstraintCount = Mathf.Max(1, value); }
		}

		int ColumnCount()
		{
			int count = rectChildren.Count;
			if (m_Constraint == Constraint.FixedColumnCount)
				return m_ConstraintCount;
			if (m_Constraint == Constraint.FixedRowCount)
				return Mathf.Max(1, Mathf.CeilToInt(count / (float)m_ConstraintCount));
			float width = rectTransform.rect.width - padding.horizontal + spacing.x + 0.001f;
			return Mathf.Max(1, Mathf.FloorToInt(width / (cellSize.x + spacing.x)));
		}

		/// <summary>
		/// Unity sizes a Flexible grid from the square root of the child count and gives distinct
		/// minimum and preferred widths; here both come from the column count that fits the current
		/// width.
		/// </summary>
		public override void CalculateLayoutInputHorizontal()
		{
			base.CalculateLayoutInputHorizontal();
			int columns = Mathf.Max(1, Mathf.Min(ColumnCount(), rectChildren.Count));
			SetLayoutInputForAxis(padding.horizontal + (cellSize.x + spacing.x) * columns - spacing.x, padding.horizontal + (cellSize.x + spacing.x) * columns - spacing.x, 0);
		}

		public override void CalculateLayoutInputVertical()
		{
			int columns = ColumnCount();
			int rows = Mathf.CeilToInt(rectChildren.Count / (float)columns);
			float height = padding.vertical + (cellSize.y + spacing.y) * rows - spacing.y;
			SetLayoutInputForAxis(height, height, 1);
		}

		public override void SetLayoutHorizontal()
		{
			SetCells(0);
		}

		public override void SetLayoutVertical()
		{
			SetCells(1);
		}

		void SetCells(int axis)
		{
			int columns = ColumnCount();
			int usedColumns = Mathf.Min(columns, rectChildren.Count);
			int rows = Mathf.CeilToInt(rectChildren.Count / (float)columns);
			Vector2 required = new Vector2(usedColumns * cellSize.x + (usedColumns - 1) * spacing.x, rows * cellSize.y + (rows - 1) * spacing.y);
			float start = GetStartOffset(axis, required[axis]);
			for (int i = 0; i < rectChildren.Count; i++)
			{
				int cell = axis == 0 ? i % columns : i / columns;
				SetChildAlongAxis(rectChildren[i], axis, start + (cellSize[axis] + spacing[axis]) * cell, cellSize[axis]);
			}
		}
	}
}
