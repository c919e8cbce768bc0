/*
 * Plain pair of a guide number and its text, with no behavior.
 */
using UnityEngine;

public class StringTipData
{
    public int guideNum;
    public string szString;
}
