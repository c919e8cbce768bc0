namespace Match
{
	/// <summary>
	/// What a player brings to a match: his stats, read once from the card, and a pitcher's pitches.
	/// </summary>
	public class PlayerAttribute
	{
		PlayerPitchStat[] pitches = new PlayerPitchStat[(int)PitchType.Max];
		PlayerPitchUseRate useRate;

		public PlayerAttribute(Player player)
		{
			PlayerBase pBase = player.playerBase;

			contact = pBase.GetStat(PlayerStat.B_Contact);
			power = pBase.GetStat(PlayerStat.B_Power);
			eye = pBase.GetStat(PlayerStat.B_BattingEye);
			speed = pBase.GetStat(PlayerStat.B_Speed);
			defense = pBase.GetStat(PlayerStat.D_Defense);
			velocity = pBase.GetStat(PlayerStat.P_Velo);
			control = pBase.GetStat(PlayerStat.P_Control);
			ballPower = pBase.GetStat(PlayerStat.P_BallPower);
			stamina = pBase.GetStat(PlayerStat.P_Stamina);

			int[] pitchTIDs = pBase.pitchTIDs;
			if (null != pitchTIDs)
			{
				for (int i = 0; i < pitchTIDs.Length && i < pitches.Length; ++i)
				{
					if (0 < pitchTIDs[i])
						pitches[i] = new PlayerPitchStat((PitchType)i, pitchTIDs[i], 0);
				}
			}

			this.player = player;
		}

		Player player;

		public int contact { get; private set; }
		public int power { get; private set; }
		public int eye { get; private set; }
		public int speed { get; private set; }
		public int defense { get; private set; }
		public int velocity { get; private set; }
		public int control { get; private set; }
		public int ballPower { get; private set; }
		public int stamina { get; private set; }

		public PlayerPitchStat GetPitch(PitchType type)
		{
			return pitches[(int)type];
		}

		/// <summary>
		/// A pitch of the pitcher picked by use weight, 0 for a player with no pitch.
		/// </summary>
		public int GetRandomPitchTID()
		{
			// Built on first use: it reads the pitches back through player.playerAttribute.
			if (null == useRate)
				useRate = new PlayerPitchUseRate(player);
			return useRate.GetRandomPitchTID();
		}
	}
}
