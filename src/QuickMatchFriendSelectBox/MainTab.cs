/*
 * Declares two main tabs: Friend (0) and Union (1).
 */
namespace QuickMatchFriendSelectBox
{
    public enum MainTab
    {
        Friend,
        Union,
    }
}
