/*
 * Wraps Unity's Social API for leaderboards and achievements and passes unlocked achievement IDs
 * on to the UI. Start keeps the object alive across scene loads and begins authentication. Score
 * and achievement calls return without effect until the local user is authenticated.
 * UnlockAchievement reports the achievement, adds its ID to the static AchievementQueue, stores a
 * local unlocked flag and raises OnAchievementUnlocked, whose listeners dequeue IDs to display
 * them.
 */
using UnityEngine;
using System.Collections;
using GooglePlayGames;
using System;
using System.Collections.Generic;

public class PlayServicesManager : MonoBehaviour {

	public const string LEADERBOARD_ID_MISSIONS = "YOUR_LEADERBOARD_ID_MISSIONS";
	public const string LEADERBOARD_ID_XP = "YOUR_LEADERBOARD_ID_XP";
	public const string LEADERBOARD_ID_KILLS = "YOUR_LEADERBOARD_ID_KILLS";

	public const string ACHIEVEMENT_FIRST_KILL = "YOUR_ACHIEVEMENT_ID_FIRST_KILL";
	public const string ACHIEVEMENT_FIVE_KILL = "YOUR_ACHIEVEMENT_ID_FIVE_KILL";
	public const string ACHIEVEMENT_TEN_KILL = "YOUR_ACHIEVEMENT_ID_TEN_KILL";
	public const string ACHIEVEMENT_TWENTY_KILL = "YOUR_ACHIEVEMENT_ID_TWENTY_KILL";
	public const string ACHIEVEMENT_FIFTY_KILL = "YOUR_ACHIEVEMENT_ID_FIFTY_KILL";
	public const string ACHIEVEMENT_HUNDRED_KILL = "YOUR_ACHIEVEMENT_ID_HUNDRED_KILL";
	public const string ACHIEVEMENT_TWO_FIFTY_KILL = "YOUR_ACHIEVEMENT_ID_TWO_FIFTY_KILL";
	public const string ACHIEVEMENT_FIVE_HUNDRED_KILL = "YOUR_ACHIEVEMENT_ID_FIVE_HUNDRED_KILL";

	public const string ACHIEVEMENT_DIE = "YOUR_ACHIEVEMENT_ID_DIE";
	public const string ACHIEVEMENT_TUTORIAL = "YOUR_ACHIEVEMENT_ID_TUTORIAL";
	public const string ACHIEVEMENT_FIRST_MISSION = "YOUR_ACHIEVEMENT_ID_FIRST_MISSION";
	public const string ACHIEVEMENT_FIFTEEN_MISSIONS = "YOUR_ACHIEVEMENT_ID_FIFTEEN_MISSIONS";
	public const string ACHIEVEMENT_THIRTY_MISSIONS = "YOUR_ACHIEVEMENT_ID_THIRTY_MISSIONS";
	public const string ACHIEVEMENT_FIRST_GUN_UPGRADE = "YOUR_ACHIEVEMENT_ID_FIRST_GUN_UPGRADE";
	public const string ACHIEVEMENT_FIRST_FULL_GUN_UPGRADE = "YOUR_ACHIEVEMENT_ID_FIRST_FULL_GUN_UPGRADE";

	public const string ACHIEVEMENT_BOUGHT_ALL_ROCKETS = "YOUR_ACHIEVEMENT_ID_BOUGHT_ALL_ROCKETS";
	public const string ACHIEVEMENT_BOUGHT_ALL_BOMBS = "YOUR_ACHIEVEMENT_ID_BOUGHT_ALL_BOMBS";
	public const string ACHIEVEMENT_BOUGHT_ALL_GUNS = "YOUR_ACHIEVEMENT_ID_BOUGHT_ALL_GUNS";
	public const string ACHIEVEMENT_BOUGHT_ALL_HELICOPTERS = "YOUR_ACHIEVEMENT_ID_BOUGHT_ALL_HELICOPTERS";
	public const string ACHIEVEMENT_ALL_HELICOPTERS_AND_GUNS = "YOUR_ACHIEVEMENT_ID_ALL_HELICOPTERS_AND_GUNS";

	/// <summary>
	/// Static, so pending IDs survive scene changes. Listeners take one ID per event or scene
	/// start, so some IDs can wait here until they are shown.
	/// </summary>
	public static Queue<string> AchievementQueue = new Queue<string> ();

	public static event Action OnAchievementUnlocked;

	// Submit Score
	public static void SubmitScore(int score, string leaderboardId) {
		// A score reported while signed out is dropped and is not kept for later.
		if (!Social.localUser.authenticated)
			return;
		Social.ReportScore (score, leaderboardId, OnSubmitScore);

	}

	private static void OnSubmitScore (bool result)
	{
		Debug.Log ("GPGUI: OnSubmitScore: " + result);
	}


	//Show Leaderboard
	public static void ShowLeaderboard() {

		Social.ShowLeaderboardUI();
	}

	// Unlock Achievement
	public static void UnlockAchievement(string achievementId) {

		// The stored flag is checked first, so a repeated unlock sends no request, queues nothing
		// and raises no event.
		if (PlayerPreferenceManager.IsUnlockedAchievement(achievementId))
			return;

		if (!Social.localUser.authenticated)
			return;

		// 100 means full completion. The local flag is set without waiting for OnUnlockAC, which
		// only logs the result.
		Social.ReportProgress(achievementId, 100, OnUnlockAC);
		AchievementQueue.Enqueue(achievementId);

		PlayerPreferenceManager.UnlockAchievement (achievementId, true);

		// Raised after the enqueue, so listeners find this ID already in the queue.
		OnAchievementUnlocked?.Invoke();
	}

	public static void OnUnlockAC(bool result) {
		Debug.Log ("OnUnlockAC " + result);
	} 

	// Show Achievement
	public static void ShowAchievement() {

		Social.ShowAchievementsUI();
	}

	void Start ()
	{
		DontDestroyOnLoad (gameObject);
		Social.localUser.Authenticate (success => Debug.Log ("GPGUI: Authenticate: " + success));
	}

	void Update ()
	{
	
	}

}
