/*
 * Declares mission kinds, where Max counts them, and mission sort modes.
 */
using UnityEngine;


public enum MissionKind
{
    Dailiy,
	Max
}

public enum MissionSort
{
    Group
}
