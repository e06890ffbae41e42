/*
 * Shows popups for achievements and level-ups. A Play Services achievement id string is mapped to
 * an ACHIEVEMENTS value, and that value is the index into both AchievementIcons and
 * AchievementDetails. So the enum, the details table and the icon array set in the Inspector must
 * stay in the same order. A level-up logs two analytics events, shows the level number and a fixed
 * gold reward, and adds that gold to the player's store. The Hide methods only deactivate their
 * screen objects.
 */
using UnityEngine;

public class AchievementsUIManager : MonoBehaviour {
    /// <summary>
    /// Order matters: each member's numeric value picks its entry in AchievementDetails and
    /// AchievementIcons. For example, ACE is 5, so it shows the "ACE" title, reward 6 and icon
    /// element 5. Adding or reordering members means doing the same to both arrays.
    /// </summary>
    public enum ACHIEVEMENTS
    {
        FIRST_BLOOD,
        NOVICE_PILOT,
        UP_RISING_PILOT,
        ROOKIE_PILOT,
        VETERAN_PILOT,
        ACE,
        LETHAL_GUN,
        TOP_GUN,
        FIRST_CRASH,
        JUST_STARTED,
        JOB_WELL_DONE,
        HALFWAY_DONE,
        THREAT_ELIMINATED,
        UPGRADE_COMPLETE,
        SUPER_CHARGED,
        ROCKET_LOVER,
        BOMB_LOVER,
        GUN_COLLECTOR,
        COPTER_COLLECTOR,
        EXQUISITE_COPTOR_COLLECTOR
    }

    /// <summary>
    /// Indexed by ACHIEVEMENTS value. ShowAchievement walks this whole array and turns on only the
    /// element whose index equals the achievement, so a missing element just leaves no icon shown.
    /// </summary>
    public GameObject[] AchievementIcons;
    public TextMesh AchievementTitle;

    public TextMesh RewardAmount;
    public TextMesh LevelNumber;
    public TextMesh LevelRewardValue;
    public GameObject AchievementScreen;
    public GameObject LevelUpScreen;

    /// <summary>
    /// The same number is displayed on the level-up screen and added to gold, so the two always
    /// match.
    /// </summary>
    private const int LEVEL_UP_GOLD_REWARD = 2;

    /// <summary>
    /// Twenty entries, one per ACHIEVEMENTS member in the same order. This class only writes
    /// RewardAmount into the reward text; it adds no currency for it.
    /// </summary>
    private Achievement[] AchievementDetails = { 
                                                   new Achievement {AchievementTitle = "FIRST BLOOD", RewardAmount = 1},
                                                   new Achievement {AchievementTitle = "NOVICE PILOT", RewardAmount = 2},
                                                   new Achievement {AchievementTitle = "UP & RISING PILOT", RewardAmount = 3},
                                                   new Achievement {AchievementTitle = "ROOKIE PILOT", RewardAmount = 4},
                                                   new Achievement {AchievementTitle = "VETERAN PILOT", RewardAmount = 5 },
                                                   new Achievement {AchievementTitle = "ACE", RewardAmount = 6 },
                                                   new Achievement {AchievementTitle = "LETHAL GUN", RewardAmount = 7 },
                                                   new Achievement {AchievementTitle = "TOP GUN", RewardAmount = 8 },
                                                   new Achievement {AchievementTitle = "FIRST CRASH", RewardAmount = 9 },
                                                   new Achievement {AchievementTitle = "JUST STARTED", RewardAmount = 10 },
                                                   new Achievement {AchievementTitle = "JOB WELL DONE", RewardAmount = 11 },
                                                   new Achievement {AchievementTitle = "HALFWAY DONE", RewardAmount = 12 },
                                                   new Achievement {AchievementTitle = "THREAT ELIMINATED", RewardAmount = 13 },
                                                   new Achievement {AchievementTitle = "UPGRADE COMPLETE!", RewardAmount = 14 },
                                                   new Achievement {AchievementTitle = "SUPER CHARGED", RewardAmount = 15 },
                                                   new Achievement {AchievementTitle = "ROCKET LOVER", RewardAmount = 16 },
                                                   new Achievement {AchievementTitle = "BOMB LOVER", RewardAmount = 17 },
                                                   new Achievement {AchievementTitle = "GUN COLLECTOR", RewardAmount = 18 },
                                                   new Achievement {AchievementTitle = "COPTER COLLECTOR", RewardAmount = 19 },
                                                   new Achievement {AchievementTitle = "EXQUISITE COPTOR COLLECTOR", RewardAmount = 20 }
                                               };

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {		
	}

    /// <summary>
    /// Overload for callers holding a raw id, such as the queued ids from PlayServicesManager: it
    /// maps the id, then uses the enum overload.
    /// </summary>
    public void ShowAchievement(string achievementId)
    {
        ShowAchievement(AchievementIdToAchievementMapping(achievementId));  
    }

    /// <summary>
    /// Compares the id against each PlayServicesManager constant with case-sensitive string Equals,
    /// first match wins. Calling Equals on a null id throws a NullReferenceException.
    /// </summary>
    public ACHIEVEMENTS AchievementIdToAchievementMapping(string achievementId)
    {
        if (achievementId.Equals(PlayServicesManager.ACHIEVEMENT_FIRST_KILL))
        {
            return ACHIEVEMENTS.FIRST_BLOOD;
        }
        else if (achievementId.Equals(PlayServicesManager.ACHIEVEMENT_FIVE_KILL))
        {
            return ACHIEVEMENTS.NOVICE_PILOT;
        }
        else if (achievementId.Equals(PlayServicesManager.ACHIEVEMENT_TEN_KILL))
        {
            return ACHIEVEMENTS.UP_RISING_PILOT;
        }
        else if (achievementId.Equals(PlayServicesManager.ACHIEVEMENT_TWENTY_KILL))
        {
            return ACHIEVEMENTS.ROOKIE_PILOT;
        }
        else if (achievementId.Equals(PlayServicesManager.ACHIEVEMENT_FIFTY_KILL))
        {
            return ACHIEVEMENTS.VETERAN_PILOT;
        }
        else if (achievementId.Equals(PlayServicesManager.ACHIEVEMENT_HUNDRED_KILL))
        {
            return ACHIEVEMENTS.ACE;
        }
        else if (achievementId.Equals(PlayServicesManager.ACHIEVEMENT_TWO_FIFTY_KILL))
        {
            return ACHIEVEMENTS.LETHAL_GUN;
        }
        else if (achievementId.Equals(PlayServicesManager.ACHIEVEMENT_FIVE_HUNDRED_KILL))
        {
            return ACHIEVEMENTS.TOP_GUN;
        }
        else if (achievementId.Equals(PlayServicesManager.ACHIEVEMENT_DIE))
        {
            return ACHIEVEMENTS.FIRST_CRASH;
        }
        else if (achievementId.Equals(PlayServicesManager.ACHIEVEMENT_TUTORIAL))
        {
            return ACHIEVEMENTS.JUST_STARTED;
        }
        else if (achievementId.Equals(PlayServicesManager.ACHIEVEMENT_FIRST_MISSION))
        {
            return ACHIEVEMENTS.JOB_WELL_DONE;
        }
        else if (achievementId.Equals(PlayServicesManager.ACHIEVEMENT_FIFTEEN_MISSIONS))
        {
            return ACHIEVEMENTS.HALFWAY_DONE;
        }
        else if (achievementId.Equals(PlayServicesManager.ACHIEVEMENT_THIRTY_MISSIONS))
        {
            return ACHIEVEMENTS.THREAT_ELIMINATED;
        }
        else if (achievementId.Equals(PlayServicesManager.ACHIEVEMENT_FIRST_GUN_UPGRADE))
        {
            return ACHIEVEMENTS.UPGRADE_COMPLETE;
        }
        else if (achievementId.Equals(PlayServicesManager.ACHIEVEMENT_FIRST_FULL_GUN_UPGRADE))
        {
            return ACHIEVEMENTS.SUPER_CHARGED;
        }
        else if (achievementId.Equals(PlayServicesManager.ACHIEVEMENT_BOUGHT_ALL_ROCKETS))
        {
            return ACHIEVEMENTS.ROCKET_LOVER;
        }
        else if (achievementId.Equals(PlayServicesManager.ACHIEVEMENT_BOUGHT_ALL_BOMBS))
        {
            return ACHIEVEMENTS.BOMB_LOVER;
        }
        else if (achievementId.Equals(PlayServicesManager.ACHIEVEMENT_BOUGHT_ALL_GUNS))
        {
            return ACHIEVEMENTS.GUN_COLLECTOR;
        }
        else if (achievementId.Equals(PlayServicesManager.ACHIEVEMENT_BOUGHT_ALL_HELICOPTERS))
        {
            return ACHIEVEMENTS.COPTER_COLLECTOR;
        }
        else
        {
            return ACHIEVEMENTS.EXQUISITE_COPTOR_COLLECTOR;
        }
    }

    public void ShowAchievement(ACHIEVEMENTS achievement)
    {
        AchievementScreen.SetActive(true);
        // Only the achievement's own icon shows, not one shown earlier.
        for (int i = 0; i < AchievementIcons.Length; i++)
            AchievementIcons[i].SetActive(i == (int)achievement);
        // The same cast index selects the title and the reward, so a wrong table order shows a
        // mismatched title and amount together.
        AchievementTitle.text = AchievementDetails[(int)achievement].AchievementTitle;
        RewardAmount.text = AchievementDetails[(int)achievement].RewardAmount.ToString();
    }
    public void HideAchievement()
    {
        AchievementScreen.SetActive(false);
    }
    /// <summary>
    /// Each call logs and grants gold, so calling it twice for one level-up gives the reward twice.
    /// </summary>
    public void ShowLevelUp(int level)
    {
        // The flow field is passed by ref, so the logger can update the shared static flow string
        // in place. This line adds to the tutorial flow and the next to the main game flow.
        GAEventLogger.AppendAndLogEvent(ref GAEventLogger.TutorialFlow, "LevelUpDone", "Splash");
        GAEventLogger.AppendAndLogEvent(ref GAEventLogger.MainGameFlow, "LevelUpDone");

        LevelUpScreen.SetActive(true);
        
        LevelNumber.text = level.ToString();
        LevelRewardValue.text = LEVEL_UP_GOLD_REWARD.ToString();
        
        
        // Gold is granted when the screen is shown, not when the player acknowledges it;
        // HideLevelUp grants nothing.
        PlayerPreferenceManager.AddGold(LEVEL_UP_GOLD_REWARD);
    }

    public void HideLevelUp()
    {
        LevelUpScreen.SetActive(false);
    }
    
    /// <summary>
    /// Plain holder for the display text and reward number of one table entry.
    /// </summary>
    private class Achievement
    {
        public string AchievementTitle { get; set; }
        public int RewardAmount { get; set; }
    }
}
