/*
 * Tab selectors for the friend box: main tabs, and received or sent request subtabs.
 */
using UnityEngine;
using UnityEngine.UI;

using DarkTonic.MasterAudio;


namespace FriendBox {
    public enum MainTab { Friend = 0, Request, Search }
    public enum ReqSubTab { Recv = 0, Send }
}
