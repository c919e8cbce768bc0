using System;
using UnityEngine;
using UnityEngine.UI;

namespace EventMode.Championship.CustomRoomSearch
{
    /// <summary>
    /// 커스텀 방 유저 정보 세팅하는곳
    /// </summary>
    public class SetInfo
    {
        public Action onClose;
        /// <summary>
        /// This is null by default, so check it before invoking.
        /// </summary>
        public Action<int> onCheckSecret = null;
    }
}
