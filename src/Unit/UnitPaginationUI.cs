/*
 * Colours a pagination marker with its team's colour and switches its ColorSetter state between
 * selected and unselected. Apply with a team ID looks up the team's group and forwards the group
 * ID as a byte. The byte overload writes the team colour into the Custom0 colour unit and then
 * activates that state.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Unit
{
	public class UnitPaginationUI : UIBase
	{
		[SerializeField]
		private ColorSetter colorSetter;
		[SerializeField]
		private Toggle toggle;

		public void Apply(int teamTID)
		{
			TeamListData tData = TeamListTBL.GetData(teamTID);
			if (tData == null) { return; }

			Apply((byte)tData.teamGroupTID);
		}

		public void Apply(byte teamGroupTID)
		{
			TeamGroupData gData = TeamGroupTBL.GetData(teamGroupTID);
			if (gData == null) { return; }

			if (colorSetter != null)
			{
				ColorSetter.ColorUnit custom0 = colorSetter.FindUnit(ColorSetter.State.Custom0);
				Color color = Manage.Utility.GetTeamColor(teamGroupTID);
				if (custom0 != null)
				{
					custom0.SetColor(color);
				}

				// The state is activated even if the Custom0 unit was not found, in which case its
				// existing colour is shown.
				colorSetter.SetColor(ColorSetter.State.Custom0);
			}
		}

		public void SetSelect(bool bSelect)
		{
			if (null != toggle)
			{
				toggle.isOn = bSelect;
			}
		}

		/// <summary>
		/// Chooses the colour from the toggle's current isOn value, not from the argument.
		/// </summary>
		public void SetToggleSelect(bool bSelect)
		{
			if (toggle != null && null != colorSetter)
			{
				if (toggle.isOn == false)
				{
					colorSetter.SetColor(ColorSetter.State.Unselected);
				}
				else
				{
					colorSetter.SetColor(ColorSetter.State.Selected);
				}
			}
		}
	}
}
