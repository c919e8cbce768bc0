using DG.Tweening;
using EnumDatas.UI.Friend;
using Firebase.Extensions;
using FirebaseDataClass;
using FirebaseWebGL.Scripts.FirebaseBridge;
using TMPro;
using UI_Friend;
using UI_Friend.Internal;
using UI_Union;
using UI_Union.Internal;
using UnityEngine;
using UnityEngine.UI;
using static Defines;

namespace QuickMatchFriendSelectBox
{
    /// <summary>
    /// Friend takes the implicit value 0 and Union 1; reordering renumbers them.
    /// </summary>
    public enum MainTab
    {
        Friend,
        Union,
    }
}
