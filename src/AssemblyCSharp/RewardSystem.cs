namespace AssemblyCSharp
{
	/// <summary>
	/// The mission's result, worked out from the shared Scorecard at each call: the score as it
	/// stands (with the kills' scores kept in Constant), and rewards of the XP and gold collected plus one cash per CASH_PER_SCORE points. A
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
		/// The same whether the mission was won or lost: the Scorecard's score, and the kills' and
		/// boss parts' scores that EnemyScript and Boss5PartCollosion keep in Constant, 100 points
		/// to each of their units.
		/// </summary>
		public int GetMissionScore(bool isWon)
		{
			return Scorecard.GetInstance().GetScore() + (int)(100f * (Constant.enemySurvivalScore + Constant.bossSurvivalScore));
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
			return reward(GetMissionScore(isWon) / CASH_PER_SCORE, isWon);
		}

		private static int reward(int full, bool isWon)
		{
			return isWon ? full : full / 2;
		}
	}
}
