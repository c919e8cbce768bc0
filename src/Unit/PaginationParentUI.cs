/*
 * Creates pagination child elements under this object's transform, one per count, from a
 * serialized prefab.
 */
using UnityEngine;

namespace Unit
{
    /// <summary>
    /// PaginationParentUI.cs
    /// </summary>
    public class PaginationParentUI : UIBase
    {
        // Serealize Field

        [SerializeField]
        private UnitPaginationUI paginationChildPrefab = null;

        /********************************************************************/
        // Function

        /// <summary>
        /// Initialize User Interface
        /// </summary>
        public void Apply(int count)
        {
            // Existing children are not removed, so each Apply call adds count more; a count of
            // zero or less adds none.
            for (int i = 0; i < count; i++)
            {
                Instantiate(paginationChildPrefab, transform);
            }
        }
    }
}
