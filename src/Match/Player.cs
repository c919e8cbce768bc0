namespace Match
{
	/// <summary>
	/// A player of a team in the match: his card, his role on the field, his model and, while he
	/// bats or runs, his runner.
	/// </summary>
	public class Player
	{
		public Player(Team team, PlayerBase pBase)
		{
			this.team = team;
			playerBase = pBase;
			playerRole = E_PLAYER_POSITION.ePP_NONE;
			fatigue = pBase.fatigue;
			condition = (int)pBase.conditionState;

			model = new PlayerObject(pBase.cardTID.ToString());
			animator = new PlayerAnimation();
			parts = new PlayerParts(this);
			aiRunner = new RunnerAI(this);
			playerAttribute = new PlayerAttribute(this);
		}

		public Team team { get; private set; }
		public PlayerBase playerBase { get; private set; }
		public PlayerAttribute playerAttribute { get; private set; }

		public int cardTID { get { return playerBase.cardTID; } }
		public int cardUID { get { return playerBase.cardUID; } }
		public bool isPitcher { get { return playerBase.isPitcher; } }
		public bool isLeftHand { get { return playerBase.isLeftHand; } }

		public E_PLAYER_POSITION playerRole { get; set; }

		public PlayerObject model { get; private set; }
		public PlayerAnimation animator { get; private set; }
		public PlayerAnimationParameter parameter { get { return animator.parameter; } }
		public PlayerParts parts { get; private set; }
		public RunnerAI aiRunner { get; private set; }

		public int pitchCount { get; private set; }
		public int useStaminaTotal { get; private set; }
		public int fatigue { get; private set; }
		public int condition { get; private set; }

		/// <summary>
		/// One more pitch thrown: stamina is used every pitch, one point of fatigue every ten.
		/// </summary>
		public void AddPitchCount()
		{
			pitchCount += 1;
			useStaminaTotal += 1;
			if (0 == pitchCount % 10)
				fatigue += 1;
		}

		public void SetPitchCount(int count)
		{
			pitchCount = count;
		}

		public void Reset()
		{
			aiRunner.Start(aiRunner.currentBase);
			animator.Initialize();
		}

		public void SetActive(bool bActive)
		{
			model.SetActive(bActive);
		}

		public void Update()
		{
		}

		public void Destroy()
		{
			model.Destroy();
		}
	}
}
