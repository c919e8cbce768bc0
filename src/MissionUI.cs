/*
 * Base for mission panels, holding the string widget and a title ID; subclasses must supply
 * Refresh, while Apply and ApplyString do nothing by default.
 */
using Lorrotix.UI;
using UnityEngine;
using UnityEngine.Serialization;

public abstract class MissionUI : UIBase
{
    [SerializeField]
    protected Unit.UnitStringUI unitStringUI;
	[SerializeField]
	protected int titleID;
	public int TitleID { get { return titleID; } }

    public abstract void Refresh();

    public virtual void Apply()
    {
    }

    protected virtual void ApplyString()
    {

    }
}
