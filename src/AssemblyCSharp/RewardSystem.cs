namespace AssemblyCSharp
{
	/// <summary>
	/// The mission's result, worked out from the shared Scorecard at each call: the score as it
	/// stands, and rewards of the XP and gold collected plus one cash per CASH_PER_SCORE points. A
	/// lost mission pays half of each reward, rounded down.
	/// </summary>
	public class RewardSystem
	{
		private const int CASH_PER_SCORE = 10;
		private static RewardSystem rewardSystem = null;

		private RewardSystem ()
		{
		}

		public static RewardSystem GetInstance()
		{
			if(rewardSystem == null)
			{
				rewardSystem = new RewardSystem();
			}
			return rewardSystem;
		}

		/// <summary>
		/// The same whether the mission was won or lost.
		/// </summary>
		public int GetMissionScore(bool isWon)
		{
			return Scorecard.GetInstance().GetScore();
		}

		public int GetDestructionScore()
		{
			return Scorecard.GetInstance().GetDestructionScore();
		}

		public int GetXPReward(bool isWon)
		{
			return reward(Scorecard.GetInstance().GetXP(), isWon);
		}

		public int GetGoldReward(bool isWon)
		{
			return reward(Scorecard.GetInstance().GetGold(), isWon);
		}

		public int GetCashReward(bool isWon)
		{
			return reward(Scorecard.GetInstance().GetScore() / CASH_PER_SCORE, isWon);
		}

		private static int reward(int full, bool isWon)
		{
			return isWon ? full : full / 2;
		}
	}
}
