/*
 * Builds a pitch-use-rate table from the player's attributes, registering each pitch among enum
 * values zero to seven.
 */
using UnityEngine;

public class PlayerPitchUseRate : PitchUseRate
{

    public PlayerPitchUseRate(Match.Player player)
    {
        for (int pitchType = 0; pitchType < 8; pitchType++)
        {
            PlayerPitchStat ppitch = player.playerAttribute.GetPitch((PitchType)pitchType);
            // Skips pitch types the player lacks or whose id is zero or negative.
            if (ppitch != null && ppitch.pitchTID > 0)
            {
                AddPitchType((PitchType)pitchType, ppitch.pitchTID);
            }
        }
    }
}
