/*
 * Fills a list of per-position grade rows for a player. Each serialized PosStat names a position
 * type and its row objects. For each row, the player's grade ID for that position is looked up in
 * the grade table. When no grade data is found, pitcher rows are hidden, and batter rows show the
 * position name and a dash in fixed colours. Otherwise the row shows the coloured position name
 * and grade name, and it plays a highlight effect at the top grade. Text colours are written as
 * `<colorid=#N>` markup around the value.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Unit
{
	[Serializable]
	public class UnitPosStatUI : UIBase
	{
		[SerializeField]
		[HideInInspector]
		private int mCreateCount = 0;

		[SerializeField]
		[HideInInspector]
		private List<UnitS.PosStat> mStats = new List<UnitS.PosStat>();

		public List<UnitS.PosStat> stats {  get { return mStats; } }
		public void Apply(PlayerBase pBase)
		{
			if (pBase == null) { return; }

			foreach (UnitS.PosStat stat in mStats)
			{
				ApplyStat(stat, pBase);
			}
		}

		private void ApplyStat(UnitS.PosStat stat, PlayerBase pBase)
		{
			if (pBase == null) { return; }

			int gradeTID = pBase.GetPositionStat(stat.posType);
			PlayerDefinePositionGradeData gData = PlayerDefinePositionGradeTBL.GetData(gradeTID);
			if (gData == null)
			{
				NullSetting(stat, pBase.isPitcher);
				return;
			}

			UIUtil.SetActive(stat.go_This, true);
			SetPosName(stat, gData, pBase);
			SetPosValue(stat, gData, pBase);
			OnEffect(stat, gData);
		}

		private void SetPosName(UnitS.PosStat stat, PlayerDefinePositionGradeData data, PlayerBase pBase)
		{
			if (null == stat.txtName) { return; }

			// The initial value is always replaced, because both branches assign a colour.
			int colorID = 99;
			if (pBase.mainPosition == stat.posType)
			{
				// The player's main position uses the main colour for pitcher or batter, and every
				// other position uses the other colour.
				colorID = pBase.isPitcher == true ? data.pitcherMainColorID : data.batterMainColorID;
			}
			else
			{
				colorID = pBase.isPitcher == true ? data.pitcherOtherColorID : data.batterOtherColorID;
			}
			UIUtil.SetText(stat.txtName, string.Format("<colorid=#{0}>{1}</colorid>", colorID, Manage.Utility.GetPositionNameENG(stat.posType)));
		}

		private void SetPosValue(UnitS.PosStat stat, PlayerDefinePositionGradeData data, PlayerBase pBase)
		{
			if (null == stat.txtStat) { return; }

			// Only the main position shows the grade's own colour, and every other position uses
			// colour ID 4.
			int colorID = (pBase.mainPosition == stat.posType) ? data.gradeColorID : 4;

			UIUtil.SetText(stat.txtStat, string.Format("<colorid=#{0}>{1}</colorid>", colorID, data.gradeName));
		}

		private void NullSetting(UnitS.PosStat stat, bool isPitcher)
		{
			if (isPitcher == true)
			{
				UIUtil.SetActive(stat.go_This, false);
			}
			else
			{
				UIUtil.SetActive(stat.go_This, true);
				UIUtil.SetText(stat.txtName, string.Format("<colorid=#{0}>{1}</colorid>", 2, Manage.Utility.GetPositionNameENG(stat.posType)));
				UIUtil.SetText(stat.txtStat, string.Format("<colorid=#{0}>{1}</colorid>", 4, "-"));
			}
		}

		private void OnEffect(UnitS.PosStat stat, PlayerDefinePositionGradeData data)
		{
			// A row counts as max when its grade ID is at least maxCount. For example, with
			// maxCount 5, grade 5 enables the effect and restarts its animation from the
			// beginning, while grade 4 hides the effect and disables its animation.
			bool isMax = PlayerDefinePositionGradeTBL.maxCount <= data.tID;

			UIUtil.SetActive(stat.go_Effect, isMax);
			if (null == stat.ani_Effect)
			{
				return;
			}

			if (isMax)
			{
				stat.ani_Effect.enabled = true;
				stat.ani_Effect.Rewind();
				stat.ani_Effect.Play();
			}
			else
			{
				stat.ani_Effect.enabled = false;
			}
		}
	}
}
