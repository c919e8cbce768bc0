/*
 * Reuses LineupManageListItemUI unchanged under its own type name.
 */
using UnityEngine;
using UnityEngine.UI;

public class QuickMatchSelectSPItemUI : LineupManageListItemUI
{
}
