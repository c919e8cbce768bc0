/*
 * Lists the quick match opponent modes with a Max count of 3; Season reuses VS_AI's value 0.
 */
using UnityEngine;

public enum QuickMatchMode
{
    VS_AI,
    VS_Random,
    VS_Friend,

    Max,

    Season = VS_AI,
}
