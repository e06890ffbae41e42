/*
 * Handles the OK buttons of the achievement and level-up popups. Acknowledging an achievement
 * hides its popup, then dequeues the next id waiting in PlayServicesManager, if any, and shows it,
 * so queued achievements appear one per click.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class AchievementsCallbacks : MonoBehaviour {

    public void OnAchievementAcknowledgeClicked()
    {

        FindObjectOfType<AchievementsUIManager>().HideAchievement();

        Queue<string> achievements = PlayServicesManager.AchievementQueue;
        if (achievements.Count != 0)
        {
            string achievementId = achievements.Dequeue();
            FindObjectOfType<AchievementsUIManager>().ShowAchievement(achievementId);
        }
    }
    public void OnLevelUpAcknowledgeClicked()
    {
        FindObjectOfType<AchievementsUIManager>().HideLevelUp();
    }
    void OnEnable()
    {
    }

    void OnDisable()
    {
    }
    
   
    
}
