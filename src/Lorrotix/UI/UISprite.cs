/*
 * An image whose color is picked by state from a list of ColorUnits; in play mode the Normal state
 * is applied in Awake.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Lorrotix.UI
{
	public class UISprite : Image
	{
		////////////////////////////////////////////////////////////////
		/// \region define & variable

		[SerializeField, HideInInspector]
		private List<ColorUnit> mColors = null;  

		////////////////////////////////////////////////////////////////
		#region >> Public Function

		public void Awake()
		{
			base.Awake();
            
			if(Application.isPlaying)
			{
				SetColorOption(ColorUnit.State.Normal);
			}
		}

		public void SetColorOption(ColorUnit.State state)
		{          
			if(null == mColors)
				return;

			foreach(var color in mColors)
			{
				// Every unit matching the state is applied in list order, so with duplicates the
				// last one decides the color.
				if(state == color.state)
				{
					color.Set<UISprite>(this);
				}
			}
		}

		#endregion >> Public Function
	}
}
