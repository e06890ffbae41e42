/*
 * Each value lives under its own PlayerPrefs key, and every getter passes a default, so a key that
 * was never written reads as a new player's value without any setup step. Keys for per-item values
 * are built by concatenation: ints go in as digits, and enums go in as their member names, so
 * renaming an enum member moves its saved value to a new key. Most setters replace the stored
 * value, but the ones for counts (cash, coins, upgrades, weapons, day count) read the current
 * value first and store the sum. No method here depends on another being called first.
 */
using UnityEngine;
using System;

/// <summary>
/// The saved game: one PlayerPrefs key per value, with the defaults a new player starts with.
/// PlayerPreferenceManager wraps it with enums and bools; flags are 0/1 ints, and the bought
/// strings hold one '0'/'1' character per item.
/// </summary>
public static class PreferenceManager
{
	#region Currency and XP

	/// <summary>
	/// The read-then-write sum means a negative v spends; the result is stored as is, with no floor
	/// at zero. Cash and coins are separate keys with their own starting amounts.
	/// </summary>
	public static int GetCash () { return PlayerPrefs.GetInt ("Cash", 1000); }
	public static void addCash (int v) { PlayerPrefs.SetInt ("Cash", GetCash () + v); }
	public static int GetCoins () { return PlayerPrefs.GetInt ("Coins", 500); }
	public static void addCoins (int v) { PlayerPrefs.SetInt ("Coins", GetCoins () + v); }

	/// <summary>
	/// All three XP values are replaced, not added to. A player with no saved XP needs 100 to reach
	/// the next rank.
	/// </summary>
	public static int GetTotalXP () { return PlayerPrefs.GetInt ("TotalXP", 0); }
	public static void SetTotalXP (int v) { PlayerPrefs.SetInt ("TotalXP", v); }
	public static int GetCurrentXP () { return PlayerPrefs.GetInt ("CurrentXP", 0); }
	public static void SetCurrentXP (int v) { PlayerPrefs.SetInt ("CurrentXP", v); }
	public static int GetNextLevelUpXP () { return PlayerPrefs.GetInt ("NextLevelUpXP", 100); }
	public static void SetNextLevelUpXP (int v) { PlayerPrefs.SetInt ("NextLevelUpXP", v); }
	// The player's rank, shown in the top bar.
	public static int GetCurrentLevelNumber () { return PlayerPrefs.GetInt ("CurrentLevelNumber", 1); }
	public static void SetCurrentLevelNumber (int level) { PlayerPrefs.SetInt ("CurrentLevelNumber", level); }

	#endregion
	#region Missions and episodes

	// The mission the level list shows as current.
	public static int GetLevel () { return PlayerPrefs.GetInt ("Level", 1); }
	public static void SetLevel (int level) { PlayerPrefs.SetInt ("Level", level); }
	/// <summary>
	/// The key holds the star count, and 0 means not completed. For example, episode 2, level 5 is
	/// stored under "LevelComplete2_5".
	/// </summary>
	public static int GetLevelCompleteStatus (int episode, int level) { return PlayerPrefs.GetInt ("LevelComplete" + episode + "_" + level, 0); }
	public static void SetLevelCompleteStatus (int episode, int level, int stars) { PlayerPrefs.SetInt ("LevelComplete" + episode + "_" + level, stars); }
	/// <summary>
	/// Episode 1 reads as unlocked even when nothing is saved, and every other episode reads as
	/// locked. Once SaveEpisodeUnlocked writes 1 the episode stays unlocked, since this class has
	/// no call that writes 0.
	/// </summary>
	public static bool getEpisodeUnlockedStatus (int episode) { return PlayerPrefs.GetInt ("EpisodeUnlocked" + episode, episode == 1 ? 1 : 0) != 0; }
	public static void SaveEpisodeUnlocked (int episode) { PlayerPrefs.SetInt ("EpisodeUnlocked" + episode, 1); }
	/// <summary>
	/// This flag is keyed by level number alone, with no episode in the key.
	/// </summary>
	public static int GetHasAwardedGold (int level) { return PlayerPrefs.GetInt ("HasAwardedGold" + level, 0); }
	public static void SetHasAwardedGold (int level, int val) { PlayerPrefs.SetInt ("HasAwardedGold" + level, val); }

	#endregion
	#region Helicopters, planes and upgrades

	/// <summary>
	/// The whole ownership string is replaced at once, so the caller passes every character,
	/// changed or not. By the one-character-per-item encoding, the default gives a new player only
	/// the first helicopter.
	/// </summary>
	public static string GetHeliBought () { return PlayerPrefs.GetString ("HeliBought", "1000"); }
	public static void SetHeliBought (string locks) { PlayerPrefs.SetString ("HeliBought", locks); }
	/// <summary>
	/// The selected helicopter index and the selected plane below are independent keys; setting one
	/// does not change the other.
	/// </summary>
	public static int GetSelectedHelicopter () { return PlayerPrefs.GetInt ("SelectedHelicopter", 0); }
	public static void SetSelectedHelicopter (int v) { PlayerPrefs.SetInt ("SelectedHelicopter", v); }

	/// <summary>
	/// The plane is stored as its enum int. Casting back accepts any stored int, even one that
	/// matches no member.
	/// </summary>
	public static Constant.PlayerPlane getSelectedPlane () { return (Constant.PlayerPlane)PlayerPrefs.GetInt ("SelectedPlane", (int)Constant.PlayerPlane.Heli1); }
	public static void setSelectedPlane (Constant.PlayerPlane plane) { PlayerPrefs.SetInt ("SelectedPlane", (int)plane); }
	/// <summary>
	/// The key carries the member name, for example "PlaneUnlockedHeli1". Heli1 reads as unlocked
	/// by default.
	/// </summary>
	public static bool getPlaneUnlockStatus (Constant.PlayerPlane plane) { return PlayerPrefs.GetInt ("PlaneUnlocked" + plane, plane == Constant.PlayerPlane.Heli1 ? 1 : 0) != 0; }
	public static void setPlaneUnlockStatus (Constant.PlayerPlane plane) { PlayerPrefs.SetInt ("PlaneUnlocked" + plane, 1); }

	/// <summary>
	/// Plane and attribute names are joined with no separator. Levels start at 0, so two calls of
	/// SetUpgradeBought with count 1 leave 2.
	/// </summary>
	public static int GetUpgradeBought (Constant.PlayerPlane plane, Constant.Upgrades attribute) { return PlayerPrefs.GetInt ("Upgrade" + plane + attribute, 0); }
	// Adds count levels to the attribute.
	public static void SetUpgradeBought (Constant.PlayerPlane plane, Constant.Upgrades attribute, int count) { PlayerPrefs.SetInt ("Upgrade" + plane + attribute, GetUpgradeBought (plane, attribute) + count); }

	#endregion
	#region Secondary weapons

	// The selected weapon is the Player_Secondary_Weapon_Type's int; 0 means none selected.
	public static int GetSelectedWeapon () { return PlayerPrefs.GetInt ("SelectedWeapon", 0); }
	public static void SetSelectedWeapon (int weaponIndex) { PlayerPrefs.SetInt ("SelectedWeapon", weaponIndex); }
	// How many of the weapon the player holds: buying adds, using subtracts down to 0. A new player
	// holds one bomb and one coin bomb, for the gameplay tutorial's steps.
	public static int GetWeaponBought (Constant.Player_Secondary_Weapon_Type type) { return PlayerPrefs.GetInt ("WeaponBought" + type, type == Constant.Player_Secondary_Weapon_Type.Bomb || type == Constant.Player_Secondary_Weapon_Type.CoinBomb ? 1 : 0); }
	public static void SetWeaponBought (Constant.Player_Secondary_Weapon_Type type, int count) { PlayerPrefs.SetInt ("WeaponBought" + type, GetWeaponBought (type) + count); }
	/// <summary>
	/// The sum is stored in SetWeaponBought: a new player's single bomb plus SetWeaponBought(Bomb,
	/// 2) gives 3. Consuming 3 from a holding of 1 stores 0, not -2.
	/// </summary>
	public static void SetWeaponConsumed (Constant.Player_Secondary_Weapon_Type type, int count) { PlayerPrefs.SetInt ("WeaponBought" + type, Math.Max (0, GetWeaponBought (type) - count)); }

	#endregion
	#region Workshop: cannons, rockets, bombs and slots

	/// <summary>
	/// The default selected cannon, 0, is the same first cannon the default bought string marks as
	/// owned, so a new player starts with a usable cannon equipped. The locked string has a getter
	/// here but no setter.
	/// </summary>
	public static string GetCannonBought () { return PlayerPrefs.GetString ("CannonBought", "1000"); }
	public static void SetCannonBought (string locks) { PlayerPrefs.SetString ("CannonBought", locks); }
	public static string GetCannonLocked () { return PlayerPrefs.GetString ("CannonLocked", "0000"); }
	public static int GetCannonSelected () { return PlayerPrefs.GetInt ("CannonSelected", 0); }
	public static void SetCannonSelected (int v) { PlayerPrefs.SetInt ("CannonSelected", v); }

	/// <summary>
	/// Unlike the cannon, a new player owns the first rocket but has none selected, because the
	/// selection defaults to 4.
	/// </summary>
	public static string GetRocketBought () { return PlayerPrefs.GetString ("RocketBought", "1000"); }
	public static void SetRocketBought (string locks) { PlayerPrefs.SetString ("RocketBought", locks); }
	public static string GetRocketLocked () { return PlayerPrefs.GetString ("RocketLocked", "0000"); }
	// 0 to 3 for the four rockets, 4 for NONE.
	public static int GetRocketSelected () { return PlayerPrefs.GetInt ("RocketSelected", 4); }
	public static void SetRocketSelected (int v) { PlayerPrefs.SetInt ("RocketSelected", v); }

	/// <summary>
	/// Bombs follow the rockets' scheme: the first bomb is owned and none is selected by default.
	/// </summary>
	public static string GetBombBought () { return PlayerPrefs.GetString ("BombBought", "1000"); }
	public static void SetBombBought (string locks) { PlayerPrefs.SetString ("BombBought", locks); }
	public static string GetBombLocked () { return PlayerPrefs.GetString ("BombLocked", "0000"); }
	// 0 to 3 for the four bombs, 4 for NONE.
	public static int GetBombSelected () { return PlayerPrefs.GetInt ("BombSelected", 4); }
	public static void SetBombSelected (int v) { PlayerPrefs.SetInt ("BombSelected", v); }

	// Each slot holds an (int)WorkshopUIManager.ExtraSlot.
	public static int GetSlot1Weapon () { return PlayerPrefs.GetInt ("Slot1Weapon", (int)WorkshopUIManager.ExtraSlot.NONE); }
	/// <summary>
	/// Each of the four slots has its own key and starts empty. The setters store whatever int they
	/// are given, without checking it against the enum.
	/// </summary>
	public static void SetSlot1Weapon (int v) { PlayerPrefs.SetInt ("Slot1Weapon", v); }
	public static int GetSlot2Weapon () { return PlayerPrefs.GetInt ("Slot2Weapon", (int)WorkshopUIManager.ExtraSlot.NONE); }
	public static void SetSlot2Weapon (int v) { PlayerPrefs.SetInt ("Slot2Weapon", v); }
	public static int GetSlot3Weapon () { return PlayerPrefs.GetInt ("Slot3Weapon", (int)WorkshopUIManager.ExtraSlot.NONE); }
	public static void SetSlot3Weapon (int v) { PlayerPrefs.SetInt ("Slot3Weapon", v); }
	public static int GetSlot4Weapon () { return PlayerPrefs.GetInt ("Slot4Weapon", (int)WorkshopUIManager.ExtraSlot.NONE); }
	public static void SetSlot4Weapon (int v) { PlayerPrefs.SetInt ("Slot4Weapon", v); }

	#endregion
	#region Attack values (defaults are the bases that PlayerPreferenceManager's percentages subtract)

	/// <summary>
	/// Each cannon colour keeps its own float key, and the setters replace the value rather than
	/// add to it.
	/// </summary>
	public static float GetYellowCannonAttack () { return PlayerPrefs.GetFloat ("YellowCannonAttack", 30f); }
	public static void SetYellowCannonAttack (float v) { PlayerPrefs.SetFloat ("YellowCannonAttack", v); }
	public static float GetOrangeCannonAttack () { return PlayerPrefs.GetFloat ("OrangeCannonAttack", 60f); }
	public static void SetOrangeCannonAttack (float v) { PlayerPrefs.SetFloat ("OrangeCannonAttack", v); }
	public static float GetRedCannonAttack () { return PlayerPrefs.GetFloat ("RedCannonAttack", 100f); }
	public static void SetRedCannonAttack (float v) { PlayerPrefs.SetFloat ("RedCannonAttack", v); }
	public static float GetBlueCannonAttack () { return PlayerPrefs.GetFloat ("BlueCannonAttack", 180f); }
	public static void SetBlueCannonAttack (float v) { PlayerPrefs.SetFloat ("BlueCannonAttack", v); }

	/// <summary>
	/// The rocket bases rise with each tier, so an unupgraded higher rocket still hits harder than
	/// a lower one.
	/// </summary>
	public static float GetStarterRocketAttack () { return PlayerPrefs.GetFloat ("StarterRocketAttack", 75f); }
	public static void SetStarterRocketAttack (float v) { PlayerPrefs.SetFloat ("StarterRocketAttack", v); }
	public static float GetIntermediateRocketAttack () { return PlayerPrefs.GetFloat ("IntermediateRocketAttack", 150f); }
	public static void SetIntermediateRocketAttack (float v) { PlayerPrefs.SetFloat ("IntermediateRocketAttack", v); }
	public static float GetAdvancedRocketAttack () { return PlayerPrefs.GetFloat ("AdvancedRocketAttack", 300f); }
	public static void SetAdvancedRocketAttack (float v) { PlayerPrefs.SetFloat ("AdvancedRocketAttack", v); }
	public static float GetExpertRocketAttack () { return PlayerPrefs.GetFloat ("ExpertRocketAttack", 450f); }
	public static void SetExpertRocketAttack (float v) { PlayerPrefs.SetFloat ("ExpertRocketAttack", v); }

	// Bombs share the bar of 45 and the step of 1.5, so a base of 30 fills it in ten upgrades.
	public static float GetSmallBombAttack () { return PlayerPrefs.GetFloat ("SmallBombAttack", 30f); }
	public static void SetSmallBombAttack (float v) { PlayerPrefs.SetFloat ("SmallBombAttack", v); }
	/// <summary>
	/// Unlike cannons and rockets, all four bomb sizes start from the same base. Until a value is
	/// set, they deal equal attack.
	/// </summary>
	public static float GetMediumBombAttack () { return PlayerPrefs.GetFloat ("MediumBombAttack", 30f); }
	public static void SetMediumBombAttack (float v) { PlayerPrefs.SetFloat ("MediumBombAttack", v); }
	public static float GetLargeBombAttack () { return PlayerPrefs.GetFloat ("LargeBombAttack", 30f); }
	public static void SetLargeBombAttack (float v) { PlayerPrefs.SetFloat ("LargeBombAttack", v); }
	public static float GetGiantBombAttack () { return PlayerPrefs.GetFloat ("GiantBombAttack", 30f); }
	public static void SetGiantBombAttack (float v) { PlayerPrefs.SetFloat ("GiantBombAttack", v); }

	#endregion
	#region Tutorials

	// The gameplay tutorial has one flag under both names.
	public static int GetGamePlayTutorialComplete () { return PlayerPrefs.GetInt ("GamePlayTutorialComplete", 0); }
	/// <summary>
	/// Any int can be stored here. getHasTutorialPlayed treats every nonzero value as played, so a
	/// stored 2 also counts.
	/// </summary>
	public static void SetGamePlayTutorialComplete (int v) { PlayerPrefs.SetInt ("GamePlayTutorialComplete", v); }
	public static bool getHasTutorialPlayed () { return GetGamePlayTutorialComplete () != 0; }
	public static void setTutorialPlayed () { SetGamePlayTutorialComplete (1); }
	/// <summary>
	/// The general tutorial and the workshop tutorial flags are separate keys from the gameplay
	/// tutorial and from each other.
	/// </summary>
	public static int GetTutorialComplete () { return PlayerPrefs.GetInt ("TutorialComplete", 0); }
	public static void SetTutorialComplete (int v) { PlayerPrefs.SetInt ("TutorialComplete", v); }
	public static int GetWorkshopTutorialComplete () { return PlayerPrefs.GetInt ("WorkshopTutorialComplete", 0); }
	public static void SetWorkshopTutorialComplete (int v) { PlayerPrefs.SetInt ("WorkshopTutorialComplete", v); }

	#endregion
	#region Daily gift

	// DateTime.MinValue (0 ticks) means no login was stored yet.
	public static DateTime getLastLoginDate () { return new DateTime (long.Parse (PlayerPrefs.GetString ("LastLoginDate", "0"))); }
	/// <summary>
	/// PlayerPrefs has no long type, so the ticks of local DateTime.Now are kept as a decimal
	/// string and parsed back with long.Parse. A stored value that is not a number makes the getter
	/// throw FormatException.
	/// </summary>
	public static void setLastLoginDate () { PlayerPrefs.SetString ("LastLoginDate", DateTime.Now.Ticks.ToString ()); }
	// Consecutive days of login: each step adds one, a missed day starts over from 0.
	public static int getDayCount () { return PlayerPrefs.GetInt ("DayCount", 0); }
	/// <summary>
	/// The count rises by one per call with no upper limit here; resetDayCount is the only way back
	/// to 0.
	/// </summary>
	public static void setDayCount () { PlayerPrefs.SetInt ("DayCount", getDayCount () + 1); }
	public static void resetDayCount () { PlayerPrefs.SetInt ("DayCount", 0); }

	#endregion
	#region Settings, offers and flags

	/// <summary>
	/// Sound, music and notifications all read as on for a new player until a 0 is stored.
	/// </summary>
	public static int GetSoundOn () { return PlayerPrefs.GetInt ("SoundOn", 1); }
	public static void SetSoundOn (int v) { PlayerPrefs.SetInt ("SoundOn", v); }
	public static int GetMusicOn () { return PlayerPrefs.GetInt ("MusicOn", 1); }
	public static void SetMusicOn (int v) { PlayerPrefs.SetInt ("MusicOn", v); }
	public static int GetNotificationOn () { return PlayerPrefs.GetInt ("NotificationOn", 1); }
	public static void SetNotificationOn (int v) { PlayerPrefs.SetInt ("NotificationOn", v); }

	/// <summary>
	/// The first-launch flag reads 1 until something stores 0. God mode and removed ads both read 0
	/// until set.
	/// </summary>
	public static int GetIsFirstLaunch () { return PlayerPrefs.GetInt ("IsFirstLaunch", 1); }
	public static void SetIsFirstLaunch (int v) { PlayerPrefs.SetInt ("IsFirstLaunch", v); }
	public static int GetGodMode () { return PlayerPrefs.GetInt ("GodMode", 0); }
	public static void SetGodMode (int v) { PlayerPrefs.SetInt ("GodMode", v); }
	public static int GetAdsRemoved () { return PlayerPrefs.GetInt ("AdsRemoved", 0); }
	public static void SetAdsRemoved (int v) { PlayerPrefs.SetInt ("AdsRemoved", v); }

	// The Facebook like has one flag under both names.
	public static int GetFacebookLiked () { return PlayerPrefs.GetInt ("FacebookLiked", 0); }
	public static void SetFacebookLiked (int v) { PlayerPrefs.SetInt ("FacebookLiked", v); }
	/// <summary>
	/// Any nonzero stored value reads as liked, and SetHasLikedFB always writes 1 under the shared
	/// key.
	/// </summary>
	public static bool GetHasLikedFB () { return GetFacebookLiked () != 0; }
	public static void SetHasLikedFB () { SetFacebookLiked (1); }

	/// <summary>
	/// Rated-us is read as a bool, so any nonzero stored value counts as rated.
	/// </summary>
	public static bool GetHasRatedUs () { return PlayerPrefs.GetInt ("HasRatedUs", 0) != 0; }
	// The rank at which the rate-us window opens.
	public static int GetNextRatingLevel () { return PlayerPrefs.GetInt ("NextRatingLevel", 3); }

	/// <summary>
	/// The offer name is appended to the key, so each differently named offer keeps its own
	/// exhausted flag.
	/// </summary>
	public static int GetOneTimeOfferExhausted (string offerName) { return PlayerPrefs.GetInt ("OneTimeOfferExhausted" + offerName, 0); }
	public static void SetOneTimeOfferExhausted (string offerName, int val) { PlayerPrefs.SetInt ("OneTimeOfferExhausted" + offerName, val); }
	/// <summary>
	/// Once marked as tried, the chopper offer stays tried, because nothing in this class writes 0
	/// back.
	/// </summary>
	public static bool getOneTimeChopperOfferTried () { return PlayerPrefs.GetInt ("OneTimeChopperOfferTried", 0) != 0; }
	public static void setOneTimeChopperOfferTried () { PlayerPrefs.SetInt ("OneTimeChopperOfferTried", 1); }

	#endregion
}
