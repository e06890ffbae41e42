/*
 * Sets up the menu scene: returning from gameplay jumps to the workshop, ad content is requested,
 * one pending achievement is shown and the rate window may open. While enabled, it also listens
 * for level changes and new achievements.
 */
using UnityEngine;
using System.Collections.Generic;

public class RateUsManager : MonoBehaviour
{
	public GameObject RateUsWindow;
	// Use this for initialization
	void Start ()
	{
		if (PlayerPreferenceManager.IsComingFromGamePlay) {
			PlayerPreferenceManager.IsComingFromGamePlay = false;
			FindObjectOfType<UIManager>().GotoWorkshop ();
		}

		AdManager.ShowPHContent ("main_menu");

        Queue<string> queue = PlayServicesManager.AchievementQueue;
		// Only one queued achievement is shown here; the others wait for the next unlock event or
		// scene start.
		if (queue.Count != 0) {
			string achievementId = queue.Dequeue ();
			FindObjectOfType<AchievementsUIManager> ().ShowAchievement (achievementId);
		}
		OnLevelChangedRateus ();
	}



	void Update ()
	{
	}

	/// <summary>
	/// val is unused. The level is read back from PreferenceManager, and the window opens only when
	/// it equals the stored next rating level and the player has not rated.
	/// </summary>
	void OnLevelChanged (int val)
	{
		if (!PreferenceManager.GetHasRatedUs () && PreferenceManager.GetCurrentLevelNumber () == PreferenceManager.GetNextRatingLevel ()) {
			RateUsWindow.SetActive (true);
			FindObjectOfType<UIManager> ().IgnoreInput = true;
		}
		
	}

	void OnLevelChangedRateus ()
	{
		if (!PreferenceManager.GetHasRatedUs () && PreferenceManager.GetCurrentLevelNumber () == PreferenceManager.GetNextRatingLevel ()) {
			RateUsWindow.SetActive (true);
			FindObjectOfType<UIManager> ().IgnoreInput = true;
		}
		
	}

	void OnAchievementUnlocked() {
		
		Queue<string> queue = PlayServicesManager.AchievementQueue;
		if (queue.Count != 0) {
			string achievementId = queue.Dequeue ();
			FindObjectOfType<AchievementsUIManager> ().ShowAchievement (achievementId);
		}
	}

	void OnEnable ()
	{
		PlayerPreferenceManager.OnLevelValueChanged += OnLevelChanged;
		PlayServicesManager.OnAchievementUnlocked += OnAchievementUnlocked;
	}

	void OnDisable ()
	{
		PlayerPreferenceManager.OnLevelValueChanged -= OnLevelChanged;
		PlayServicesManager.OnAchievementUnlocked -= OnAchievementUnlocked;
	}

}
