using UnityEngine;

namespace QuickMatchFriendSelectBox
{
    /// <summary>
    /// 친구 선택박스 세팅용
    /// </summary>
    public class SetInfo
    {
        /// <summary>
        /// 현재 선택된 메인 탭
        /// </summary>
        public MainTab curMainTab;

        public FriendsManager friendMgr
        {
            // Always resolves to the global FriendsManager instance rather than a stored copy.
            get { return Singleton<FriendsManager>.Inst; }
        }

        public void Reset()
        {
            curMainTab = MainTab.Friend;
        }
    }
}
