/*
 * Keeps one shared tally of score, XP, destruction score, gold and kill counts for the whole game.
 * GetInstance creates it on first call. Values only grow through the Add methods until
 * ClearScorecard zeroes them all.
 */
using System;
using UnityEngine;

namespace AssemblyCSharp
{
	public class Scorecard
	{
		public static Action<int> OnScoreChange;
		private static Scorecard scorecard = null;
		private  int Score;
		private  int XP;
		private  int DestructionScore;
		private  int gold;

		public int EnemiesKilled {get;set;}
		
		public int TotalEnemies {get;set;}

		private Scorecard ()
		{

		}
		
		public void AddScore(int val)
		{
			Score+= val;
			// Listeners receive the new total, not the amount added, and ClearScorecard does not
			// raise this event.
			OnScoreChange?.Invoke(Score);
		}
		
		
		public void AddGold(int val)
		{
			gold+= val;
		}
		
		public int GetGold()
		{
			return gold;
		}
		
		
		public void AddXP(int val)
		{
			XP+= val;
		}
		
		public void AddDestructionScore(int val)
		{
			DestructionScore+= val;
		}
		
		public int GetScore()
		{
			return Score;
		}
		
		public int GetXP()
		{
			return XP;
		}
		
		public int GetDestructionScore()
		{
			return DestructionScore;
		}
		
		public void ClearScorecard()
		{
			EnemiesKilled = 0;
			TotalEnemies = 0;
			Score=0;
			XP=0;
			gold=0;
			DestructionScore=0;
		}
		
		public float GetKillPercentage()
		{
			// When TotalEnemies is 0 the float division gives NaN (no kills) or Infinity instead
			// of throwing.
			return ((float)EnemiesKilled/(float)TotalEnemies)*100f;
		}
		
		
		
		
		
		public static Scorecard GetInstance()
		{
			if(scorecard == null)
			{
				scorecard = new Scorecard();
			}
			return scorecard;
		}
	}
}
