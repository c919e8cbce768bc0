/*
 * Declares mastery category and effect enumerations, without behavior.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;
using FirebaseWebGL.Scripts.FirebaseBridge;

namespace UserMastery 
{
    /// <summary>
    /// Numbering starts at MyClub = 1, so Max = 4 and Current = 5.
    /// </summary>
    public enum MasteryType { MyClub = 1, League, UnBringing, Max, Current }
    public enum EffectType { None = 0, _101, _102, _103, _104, _105, _106, _107, _108, Max }
}
