public class QuickMatchFriendSceneUI
{
}
