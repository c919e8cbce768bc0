/*
 * A horizontal layout that lays out children in reverse by flipping their sibling order around the
 * base calculation.
 */
using UnityEngine;
using UnityEngine.UI;

public class ReverseHorizontalLayoutGroup : HorizontalLayoutGroup
{
    private void ReverseChildren()
    {
        // For example, A,B,C becomes B,C,A, then C,B,A; a second pass restores A,B,C.
        for (int i = 1; i < transform.childCount; ++i)
        {
            transform.GetChild(0).SetSiblingIndex(transform.childCount - i);
        }
    }

    public override void CalculateLayoutInputHorizontal()
    {
        ReverseChildren();

        base.CalculateLayoutInputHorizontal();

        ReverseChildren();
    }
}
