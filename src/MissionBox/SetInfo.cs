/*
 * Settings holder for the mission box: a close callback plus the tab and sub-tab to show, which
 * the constructor defaults to Daily and All with no callback.
 */
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace MissionBox {
    /// <summary>
    /// 미션 정보
    /// </summary>
    public class SetInfo
    {
        public Action       onClose;

        public MissionSubTab currentSubTab;
        public MissionTab currentTab;
        public SetInfo()
        {
            onClose             = null;

            this.currentSubTab = MissionSubTab.All;
            this.currentTab = MissionTab.Daily;
        }
    }
}
