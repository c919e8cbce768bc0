/*
 * A raw image whose color is picked by state from a list of ColorUnits; in play mode the Normal
 * state is applied in Start, not in Awake.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Lorrotix.UI
{
	public class UITexture : RawImage
	{
		////////////////////////////////////////////////////////////////
		/// \region define & variable

		[SerializeField, HideInInspector]
		private List<ColorUnit> mColors = null;  

		////////////////////////////////////////////////////////////////
		#region >> Public Function

		public void Start()
		{
			base.Start();
            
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
				// All matching units apply in list order, so the last unit for a state sets the
				// final color.
				if(state == color.state)
				{
					color.Set<UITexture>(this);
				}
			}
		}

		#endregion >> Public Function
	}
}
