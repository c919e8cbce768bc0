/*
 * Mastery categories, where End aliases Max at 5, and mastery effect kinds from None 0 to Max 7.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Mastery
{
    public enum Type
    {
        None,
        MyClub, Challenge, League, Roleplaying,
        Max,
        End = Max,
    }

    public enum EffectType
    {
        None = 0,
        AdviceOfScouter,
        AdviceOfInstructor,
        MasterOfNegotiation,
        TaxSaving,
        ShowMeTheMoney,
        AdviceOfVeteran,
        Max,
    }
}
