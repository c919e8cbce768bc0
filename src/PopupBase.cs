/*
 * UI element implementing IPopup with empty virtual Open and Close for subclasses.
 */
using UnityEngine;

public class PopupBase : UIBase, IPopup
{
	public virtual void Open(){}
    public virtual void Close() { }
}
