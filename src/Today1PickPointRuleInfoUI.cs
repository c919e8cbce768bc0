/*
 * Lists point rules as striped rows, one row per id that TodayModePickPointTBL contains.
 */
using UnityEngine;
using System.Collections.Generic;
using Unit;

public class Today1PickPointRuleInfoUI : UIBase
{
	[SerializeField] UnitScrollRectUI unit_Scroll = null;

	public void Apply(List<int> list)
	{
		unit_Scroll.RemoveAll();

		float idx = 1f;
		foreach( var id in list )
		{
			var data = TodayModePickPointTBL.GetData( id );
			if( data != null )
			{
				var item = unit_Scroll.AddItem<Today1PickRuleItemUI>();
				if( null != item )
				{
					// idx counts every id, found or not, so stripes follow list position, and a
					// missing id can leave neighbouring rows with the same stripe.
					item.Apply(data.record, data.point.ToString(), (idx%2f)==0f );
				}
			}
			idx+=1f;
			unit_Scroll.ResetPosition();
		}
		unit_Scroll.Reposition();
	}
}
