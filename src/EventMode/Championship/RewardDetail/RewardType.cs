/*
 * Declares internal reward ranks Winner, Second and Semi, followed by Max.
 */
using UnityEngine;
using UnityEngine.UIElements;
using UnityEngine.UI;
using TMPro;

namespace EventMode.Championship.RewardDetail 
{
    internal enum RewardType { Winner, Second, Semi, Max }
}
