using System;
using UnityEngine;
using UnityEngine.UI;

namespace Unit
{
	/// <summary>
	/// Rows comparing one stat of two players: the stat's name, both values and their difference,
	/// coloured up (Custom0), down (Custom1) or even (Normal).
	/// </summary>
	public class UnitStatCompareUI : UIBase
	{
		[Serializable]
		public class StatRow
		{
			public PlayerStat stat;
			public Text txtName;
			public Text txtSrc;
			public Text txtDst;
			public Text txtDiff;
			public ColorSetter diffColor;
		}

		[SerializeField] private StatRow[] rows = null;

		/// <summary>
		/// length Short writes the stat names short (at most two letters).
		/// </summary>
		public void Apply(PlayerBase srcPlayer, PlayerBase dstPlayer, UnitEnum.Length length)
		{
			if (null == rows)
				return;

			for (int i = 0; i < rows.Length; ++i)
			{
				StatRow row = rows[i];
				int src = (null != srcPlayer) ? srcPlayer.GetStat(row.stat) : 0;
				int dst = (null != dstPlayer) ? dstPlayer.GetStat(row.stat) : 0;
				int diff = dst - src;

				string name = Manage.Utility.GetStatName(row.stat);
				if (UnitEnum.Length.Short == length && 2 < name.Length)
					name = name.Substring(0, 2);

				UIUtil.SetText(row.txtName, name);
				UIUtil.SetText(row.txtSrc, src.ToString());
				UIUtil.SetText(row.txtDst, dst.ToString());
				UIUtil.SetText(row.txtDiff, (0 < diff) ? "+" + diff : diff.ToString());
				if (null != row.diffColor)
					row.diffColor.SetColor((0 < diff) ? ColorSetter.State.Custom0 : (diff < 0) ? ColorSetter.State.Custom1 : ColorSetter.State.Normal);
			}
		}
	}
}
