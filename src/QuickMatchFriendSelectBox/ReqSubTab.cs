// Quick Match 에서 친구와 선수 구성 or 대전
namespace QuickMatchFriendSelectBox
{
    /// <summary>
    /// Tabs for friend requests received and sent in quick match.
    /// </summary>
    public enum ReqSubTab
    { 
        Recv,//받은 요청
        Send,//보낸 요청
    }
}
