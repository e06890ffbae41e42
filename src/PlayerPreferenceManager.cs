/*
 * Wraps a persistent store so game code can read and write player progress, currency, purchases,
 * loadout, weapon stats, settings and tutorial flags through typed static calls. Most methods
 * forward to PreferenceManager. Along the way they turn enums into small integer codes or into
 * positions in four-character strings of '0' and '1', and booleans into 0 or 1. Kill counts and
 * achievements go straight to PlayerPrefs under keys built here. Level, coin, cash and XP-bar
 * changes are announced through static events after the write, so UI can refresh from the new
 * value. Select and get pairs for helicopter, cannon, bomb and rocket must agree on codes, since
 * each getter turns codes it does not list into a fallback member.
 */
using UnityEngine;
using System;

/// <summary>
/// Every member is static, so callers reach it through the class name and the saved state lives in
/// the preference store rather than in a component instance.
/// </summary>
public class PlayerPreferenceManager: MonoBehaviour
{
	/// <summary>
	/// Held in memory only and never written to the store, so it starts as false on each launch; no
	/// method here reads or sets it.
	/// </summary>
	public static bool IsComingFromGamePlay = false;

	#region Event Callbacks

	// These events will be raised when the currency amount is changed

	public static event Action<int> OnCashValueChanged;
	public static event Action<int> OnCoinValueChanged;

	/// <summary>
	/// Raised by Setlevel with the level passed in and by IncrementCurrentLevel with the new total;
	/// plain reads never raise it.
	/// </summary>
	public static event Action<int> OnLevelValueChanged;

	// Event for XP - the param passed is float to depict a percentage value

	public static event Action<float> OnXPChanged;

	#endregion

	#region XP tracking

	/// <summary>
	/// Total XP is a stored counter separate from the current XP behind the level-up bar, and
	/// changing it raises no event.
	/// </summary>
	public static void SetTotalXP (int val) {
		PreferenceManager.SetTotalXP (val);
	}

	public static void AddToTotalXP (int val) {
		// Read-modify-write through the getter: total 200 plus val 35 stores 235. A negative val
		// lowers it, and nothing caps the int sum.
		SetTotalXP (GetTotalXP () + val);
	}

	public static int GetTotalXP () {
		return PreferenceManager.GetTotalXP ();
	}

	#endregion
	#region Kill tracking 

	/// <summary>
	/// Kill count skips PreferenceManager and lives in PlayerPrefs directly, so the setter, getter
	/// and adder must all use this same key string.
	/// </summary>
	public static void SetEnemiesKilled (int val) {
		PlayerPrefs.SetInt ("AA3D-ENEMIES_KILLED", val);
	}

	public static int GetEnemiesKilled () {
		// Returns 0 when the key has never been written.
		return PlayerPrefs.GetInt ("AA3D-ENEMIES_KILLED", 0);
	}

	public static void AddToEnemiesKilled (int val) {
		// Reads with a default of 0, so the first call on a fresh install stores val itself.
		PlayerPrefs.SetInt ("AA3D-ENEMIES_KILLED", PlayerPrefs.GetInt ("AA3D-ENEMIES_KILLED", 0) + val);
	}
	#endregion
	#region Gold Tracking
	/// <summary>
	/// Stored per level number as 1 or 0.
	/// </summary>
	public static void SetHasAwardedGold (int level, bool hasAwarded) {
		int val = 0;
		if (hasAwarded) val = 1;
		PreferenceManager.SetHasAwardedGold (level, val);
	}

	public static bool GetHasAwardedGold (int level) {
		var hasAwarded = PreferenceManager.GetHasAwardedGold (level);
		// Any nonzero stored value reads as true, not only 1.
		if (hasAwarded == 0) return false;
		return true;
	}

	#endregion
	#region One Time Offer Exhausted Tracking

	public static void SetOneTimeOfferExhausted (OneTimeOffer.OneTimeOfferEnum offerId, bool isExhausted) {
		int val = 0;
		if (isExhausted) val = 1; else val = 0;
		// The key passed on is the enum member's name, so renaming a member points it at a
		// different stored entry. For a value with no defined name, Enum.GetName returns null.
		PreferenceManager.SetOneTimeOfferExhausted (Enum.GetName (typeof(OneTimeOffer.OneTimeOfferEnum), offerId), val);
	}

	public static bool GetOneTimeOfferExhausted(OneTimeOffer.OneTimeOfferEnum offerId) {
		// Must build the name exactly as SetOneTimeOfferExhausted does so that both reach one
		// entry.
		var oneTimeOfferExhausted = PreferenceManager.GetOneTimeOfferExhausted (Enum.GetName (typeof(OneTimeOffer.OneTimeOfferEnum), offerId));
		if (oneTimeOfferExhausted == 0) return false;
		return true;
	}

	#endregion

	/// <summary>
	/// Only zero reads as false.
	/// </summary>
	public static bool GetIsFirstLaunch () {
		var val = PreferenceManager.GetIsFirstLaunch ();
		if (val == 0) return false;
		return true;
	}

	public static void SetIsFirstLaunch (bool val) {
		if (val) 
			PreferenceManager.SetIsFirstLaunch (1);
		else
			PreferenceManager.SetIsFirstLaunch (0);
	}

	/// <summary>
	/// Reads the same stored number as GetCurrentLevel.
	/// </summary>
	public static int Getlevel () {
		return PreferenceManager.GetCurrentLevelNumber ();
	}

	/// <summary>
	/// Writes the level without the level-up screen that IncrementCurrentLevel shows, then notifies
	/// listeners with the level given.
	/// </summary>
	public static void Setlevel (int level) {
		PreferenceManager.SetCurrentLevelNumber (level);
        OnLevelValueChanged?.Invoke(level);
	}

	public static void AddGold (int gold) {
		PreferenceManager.addCoins (gold);
        // The event carries the new stored total, read back after adding, not the amount added.
        OnCoinValueChanged?.Invoke(GetGold());
	}

	public static void AddCash (int cash) {
		PreferenceManager.addCash (cash);
        // Like AddGold, listeners get the full cash balance after the add.
        OnCashValueChanged?.Invoke(GetCash());
	}

	public static int GetGold () {
		return PreferenceManager.GetCoins ();
	}

	public static int GetCash () {
		return PreferenceManager.GetCash ();
	}

	/// <summary>
	/// Codes are LITTLEBIRD 0, KAWASAKI 1 and HIND 2, while every other member stores 3, which
	/// GetSelectedHelicopter reads back as APACHE.
	/// </summary>
	public static void SetSelectedHelicopter (StoreUIManager.StoreHeliType type) {
		if (type == StoreUIManager.StoreHeliType.LITTLEBIRD) {
			PreferenceManager.SetSelectedHelicopter (0);
		} else if (type == StoreUIManager.StoreHeliType.KAWASAKI) {
			PreferenceManager.SetSelectedHelicopter (1);
		} else if (type == StoreUIManager.StoreHeliType.HIND) {
			PreferenceManager.SetSelectedHelicopter (2);
		} else {
			PreferenceManager.SetSelectedHelicopter (3);
		}
	}

    /// <summary>
    /// Takes no argument and only marks the offer as tried; nothing here clears the mark.
    /// </summary>
    public static void setOneTimeChopperOfferTried()
    {
        PreferenceManager.setOneTimeChopperOfferTried();
    }

    public static bool getOneTimeChopperOfferTried( )
    {
        return PreferenceManager.getOneTimeChopperOfferTried();
    }

	/// <summary>
	/// Any stored value other than 0, 1 or 2 comes back as APACHE, including negative or larger
	/// codes.
	/// </summary>
	public static StoreUIManager.StoreHeliType GetSelectedHelicopter () {
		var heliState = PreferenceManager.GetSelectedHelicopter ();
		if (heliState == 0) {
			return StoreUIManager.StoreHeliType.LITTLEBIRD;
		}
		if (heliState == 1) {
			return StoreUIManager.StoreHeliType.KAWASAKI;
		}
		if (heliState == 2) {
			return StoreUIManager.StoreHeliType.HIND;
		}
		return StoreUIManager.StoreHeliType.APACHE;
	}

	/// <summary>
	/// The stored string holds one character per helicopter at positions 0 to 3. This sets the
	/// type's position to '1' and writes the whole string back. Buying an owned type again rewrites
	/// the same string, and a type matching none of the four leaves it unchanged. The string needs
	/// at least four characters or the array write throws.
	/// </summary>
	public static void SetHeliBought (StoreUIManager.StoreHeliType type) {
		string locks = PreferenceManager.GetHeliBought ();
		char[] mod = locks.ToCharArray ();
		if (type == StoreUIManager.StoreHeliType.LITTLEBIRD) {
			mod [0] = '1';
		}
		if (type == StoreUIManager.StoreHeliType.KAWASAKI) {
			mod [1] = '1';
		}
		if (type == StoreUIManager.StoreHeliType.HIND) {
			mod [2] = '1';
		}
		if (type == StoreUIManager.StoreHeliType.APACHE) {
			mod [3] = '1';
		}
		locks = new string (mod);
		PreferenceManager.SetHeliBought (locks);
	}

	/// <summary>
	/// Anything other than '0' at the type's position counts as bought; a type matching none of the
	/// four returns false.
	/// </summary>
	public static bool IsHeliBought (StoreUIManager.StoreHeliType type) {
		string locks = PreferenceManager.GetHeliBought ();
		if (type == StoreUIManager.StoreHeliType.LITTLEBIRD) {
			return locks [0] == '0' ? false : true;
		}
		if (type == StoreUIManager.StoreHeliType.KAWASAKI) {
			return locks [1] == '0' ? false : true;
		}
		if (type == StoreUIManager.StoreHeliType.HIND) {
			return locks [2] == '0' ? false : true;
		}
		if (type == StoreUIManager.StoreHeliType.APACHE) {
			return locks [3] == '0' ? false : true;
		}
		return false;
	}

	/// <summary>
	/// Same four-position scheme as SetHeliBought in its own stored string, with YELLOW, ORANGE,
	/// RED and BLUE at positions 0 to 3.
	/// </summary>
	public static void SetCannonBought (WorkshopUIManager.CannonType type) {
		string locks = PreferenceManager.GetCannonBought ();
		char[] mod = locks.ToCharArray ();
		if (type == WorkshopUIManager.CannonType.YELLOW) {
			mod [0] = '1';
		}
		if (type == WorkshopUIManager.CannonType.ORANGE) {
			mod [1] = '1';
		}
		if (type == WorkshopUIManager.CannonType.RED) {
			mod [2] = '1';
		}
		if (type == WorkshopUIManager.CannonType.BLUE) {
			mod [3] = '1';
		}
		locks = new string (mod);
		PreferenceManager.SetCannonBought (locks);
	}

	/// <summary>
	/// Position order must match SetCannonBought: after SetCannonBought(RED) the string has '1' at
	/// index 2, so IsCannonBought(RED) returns true.
	/// </summary>
	public static bool IsCannonBought (WorkshopUIManager.CannonType type) {
		string locks = PreferenceManager.GetCannonBought ();
		if (type == WorkshopUIManager.CannonType.YELLOW) {
			return locks [0] == '0' ? false : true;
		}
		if (type == WorkshopUIManager.CannonType.ORANGE) {
			return locks [1] == '0' ? false : true;
		}
		if (type == WorkshopUIManager.CannonType.RED) {
			return locks [2] == '0' ? false : true;
		}
		if (type == WorkshopUIManager.CannonType.BLUE) {
			return locks [3] == '0' ? false : true;
		}
		return false;
	}

	public static bool IsCannonLocked (WorkshopUIManager.CannonType type) {
		string locks = PreferenceManager.GetCannonLocked ();
		return false;
	}

	/// <summary>
	/// Positions are STARTER 0, INTERMEDIATE 1, ADVANCED 2 and EXPERT 3; other members such as NONE
	/// change nothing.
	/// </summary>
	public static void SetRocketBought (WorkshopUIManager.RocketType type) {
		string locks = PreferenceManager.GetRocketBought ();
		char[] mod = locks.ToCharArray ();
		if (type == WorkshopUIManager.RocketType.STARTER) {
			mod [0] = '1';
		}
		if (type == WorkshopUIManager.RocketType.INTERMEDIATE) {
			mod [1] = '1';
		}
		if (type == WorkshopUIManager.RocketType.ADVANCED) {
			mod [2] = '1';
		}
		if (type == WorkshopUIManager.RocketType.EXPERT) {
			mod [3] = '1';
		}
		locks = new string (mod);
		PreferenceManager.SetRocketBought (locks);
	}

	public static bool IsRocketBought (WorkshopUIManager.RocketType type) {
		string locks = PreferenceManager.GetRocketBought ();
		if (type == WorkshopUIManager.RocketType.STARTER) {
			return locks [0] == '0' ? false : true;
		}
		if (type == WorkshopUIManager.RocketType.INTERMEDIATE) {
			return locks [1] == '0' ? false : true;
		}
		if (type == WorkshopUIManager.RocketType.ADVANCED) {
			return locks [2] == '0' ? false : true;
		}
		if (type == WorkshopUIManager.RocketType.EXPERT) {
			return locks [3] == '0' ? false : true;
		}
		return false;
	}

	public static bool IsRocketLocked (WorkshopUIManager.RocketType type) {
		string locks = PreferenceManager.GetRocketLocked ();
		return false;
	}

	/// <summary>
	/// Positions are SMALL 0, MEDIUM 1, LARGE 2 and GIANT 3; other members such as NONE change
	/// nothing.
	/// </summary>
	public static void SetBombBought (WorkshopUIManager.BombType type) {
		string locks = PreferenceManager.GetBombBought ();
		char[] mod = locks.ToCharArray ();
		if (type == WorkshopUIManager.BombType.SMALL) {
			mod [0] = '1';
		}
		if (type == WorkshopUIManager.BombType.MEDIUM) {
			mod [1] = '1';
		}
		if (type == WorkshopUIManager.BombType.LARGE) {
			mod [2] = '1';
		}
		if (type == WorkshopUIManager.BombType.GIANT) {
			mod [3] = '1';
		}
		locks = new string (mod);
		PreferenceManager.SetBombBought (locks);
	}

	public static bool IsBombBought (WorkshopUIManager.BombType type) {
		string locks = PreferenceManager.GetBombBought ();
		if (type == WorkshopUIManager.BombType.SMALL) {
			return locks [0] == '0' ? false : true;
		}
		if (type == WorkshopUIManager.BombType.MEDIUM) {
			return locks [1] == '0' ? false : true;
		}
		if (type == WorkshopUIManager.BombType.LARGE) {
			return locks [2] == '0' ? false : true;
		}
		if (type == WorkshopUIManager.BombType.GIANT) {
			return locks [3] == '0' ? false : true;
		}
		return false;
	}

	public static bool IsBombLocked (WorkshopUIManager.BombType type) {
		string locks = PreferenceManager.GetBombLocked ();
		return false;
	}

	public static string GetLockString (WorkshopUIManager.WorkshopOption option) {
		string def = "0000";
		return "1111";
	}

	/// <summary>
	/// Codes 0 to 2 go to YELLOW, ORANGE and RED; BLUE and any other member store 3, which reads
	/// back as BLUE.
	/// </summary>
	public static void SetSelectedCannon (WorkshopUIManager.CannonType type) {
		if (type == WorkshopUIManager.CannonType.YELLOW) {
			PreferenceManager.SetCannonSelected (0);
		} else if (type == WorkshopUIManager.CannonType.ORANGE) {
			PreferenceManager.SetCannonSelected (1);
		} else if (type == WorkshopUIManager.CannonType.RED) {
			PreferenceManager.SetCannonSelected (2);
		} else {
			PreferenceManager.SetCannonSelected (3);
		}
	}

	public static WorkshopUIManager.CannonType GetSelectedCannon () {
		int intType = PreferenceManager.GetCannonSelected ();
		if (intType == 0) {
			return WorkshopUIManager.CannonType.YELLOW;
		}
		if (intType == 1) {
			return WorkshopUIManager.CannonType.ORANGE;
		}
		if (intType == 2) {
			return WorkshopUIManager.CannonType.RED;
		}
		return WorkshopUIManager.CannonType.BLUE;
	}

	/// <summary>
	/// Unlike cannons, bombs have a fifth code: NONE and any unlisted member store 4, which
	/// GetSelectedBomb returns as NONE.
	/// </summary>
	public static void SetSelectedBomb (WorkshopUIManager.BombType type) {
		if (type == WorkshopUIManager.BombType.SMALL) {
			PreferenceManager.SetBombSelected (0);
		} else if (type == WorkshopUIManager.BombType.MEDIUM) {
			PreferenceManager.SetBombSelected (1);
		} else if (type == WorkshopUIManager.BombType.LARGE) {
			PreferenceManager.SetBombSelected (2);
		} else if (type == WorkshopUIManager.BombType.GIANT) {
			PreferenceManager.SetBombSelected (3);
		} else {
			PreferenceManager.SetBombSelected (4);
		}
	}

	/// <summary>
	/// Any code outside 0 to 3 maps to NONE.
	/// </summary>
	public static WorkshopUIManager.BombType GetSelectedBomb () {
		int intType = PreferenceManager.GetBombSelected ();
		if (intType == 0) {
			return WorkshopUIManager.BombType.SMALL;
		}
		if (intType == 1) {
			return WorkshopUIManager.BombType.MEDIUM;
		}
		if (intType == 2) {
			return WorkshopUIManager.BombType.LARGE;
		}
		if (intType == 3) {
			return WorkshopUIManager.BombType.GIANT;
		}
		return WorkshopUIManager.BombType.NONE;
	}

	/// <summary>
	/// Same five-code scheme as bombs, with 4 standing for NONE or any unlisted member.
	/// </summary>
	public static void SetSelectedRocket (WorkshopUIManager.RocketType type) {
		if (type == WorkshopUIManager.RocketType.STARTER) {
			PreferenceManager.SetRocketSelected (0);
		} else if (type == WorkshopUIManager.RocketType.INTERMEDIATE) {
			PreferenceManager.SetRocketSelected (1);
		} else if (type == WorkshopUIManager.RocketType.ADVANCED) {
			PreferenceManager.SetRocketSelected (2);
		} else if (type == WorkshopUIManager.RocketType.EXPERT) {
			PreferenceManager.SetRocketSelected (3);
		} else {
			PreferenceManager.SetRocketSelected (4);
		}
	}

	public static WorkshopUIManager.RocketType GetSelectedRocket () {
		int intType = PreferenceManager.GetRocketSelected ();
		if (intType == 0) {
			return WorkshopUIManager.RocketType.STARTER;
		}
		if (intType == 1) {
			return WorkshopUIManager.RocketType.INTERMEDIATE;
		}
		if (intType == 2) {
			return WorkshopUIManager.RocketType.ADVANCED;
		}
		if (intType == 3) {
			return WorkshopUIManager.RocketType.EXPERT;
		}
		return WorkshopUIManager.RocketType.NONE;
	}



	#region Cannon Stats

	/// <summary>
	/// Each cannon colour has its own stored attack value; a type outside the four cases yields 0.
	/// </summary>
	public static float GetCannonAttack (WorkshopUIManager.CannonType type) {
		switch (type) {
		case WorkshopUIManager.CannonType.YELLOW:
			return PreferenceManager.GetYellowCannonAttack ();
		case WorkshopUIManager.CannonType.ORANGE:
			return PreferenceManager.GetOrangeCannonAttack ();
		case WorkshopUIManager.CannonType.BLUE:
			return PreferenceManager.GetBlueCannonAttack ();
		case WorkshopUIManager.CannonType.RED:
			return PreferenceManager.GetRedCannonAttack ();
		}
		return 0;
	}

	/// <summary>
	/// Maps attack to a bar fill by subtracting a per-type base and dividing by a per-type span.
	/// Yellow at 37.5 gives (37.5 - 30) / 15 = 0.5. Nothing clamps the result, so values under the
	/// base go negative and values past base plus span exceed 1.
	/// </summary>
	public static float GetPercentageCannonAttack (WorkshopUIManager.CannonType type) {
		switch (type) {
		case WorkshopUIManager.CannonType.YELLOW:
			// Logs the stored value with the 30 and 45 that frame the formula below; the divisor
			// 15 is 45 minus 30.
			Debug.Log (string.Format ("{0}-{1}/{2}-{1}", PreferenceManager.GetYellowCannonAttack (), 30f, 45f));
			return (PreferenceManager.GetYellowCannonAttack () - 30f) / 15f;
		case WorkshopUIManager.CannonType.ORANGE:
			return (PreferenceManager.GetOrangeCannonAttack () - 60f) / 30f;
		case WorkshopUIManager.CannonType.BLUE:
			return (PreferenceManager.GetBlueCannonAttack () - 180f) / 120f;
		case WorkshopUIManager.CannonType.RED:
			return (PreferenceManager.GetRedCannonAttack () - 100f) / 60f;
		}
		return 0;
	}

	/// <summary>
	/// Overwrites the stored value with no range check and raises no event.
	/// </summary>
	public static void SetCannonAttack (float val, WorkshopUIManager.CannonType type) {
		switch (type) {
		case WorkshopUIManager.CannonType.YELLOW:
			PreferenceManager.SetYellowCannonAttack (val);
			break;
		case WorkshopUIManager.CannonType.ORANGE:
			PreferenceManager.SetOrangeCannonAttack (val);
			break;
		case WorkshopUIManager.CannonType.BLUE:
			PreferenceManager.SetBlueCannonAttack (val);
			break;
		case WorkshopUIManager.CannonType.RED:
			PreferenceManager.SetRedCannonAttack (val);
			break;
		}
	}

	/// <summary>
	/// Each step is one tenth of the span in GetPercentageCannonAttack, for example yellow 1.5 of
	/// 15 and blue 12 of 120, so ten upgrades from the base take the bar from 0 to 1. Price and
	/// currency are not checked or charged here.
	/// </summary>
	public static void IncreaseCannonAttack (WorkshopUIManager.CannonType type) {
		switch (type) {
		case WorkshopUIManager.CannonType.YELLOW:
			PreferenceManager.SetYellowCannonAttack (PreferenceManager.GetYellowCannonAttack () + 1.5f);
			break;
		case WorkshopUIManager.CannonType.ORANGE:
			PreferenceManager.SetOrangeCannonAttack (PreferenceManager.GetOrangeCannonAttack () + 3.0f);
			break;
		case WorkshopUIManager.CannonType.BLUE:
			PreferenceManager.SetBlueCannonAttack (PreferenceManager.GetBlueCannonAttack () + 12.0f);
			// Logged after the write, so it prints the raised value.
			Debug.Log (string.Format ("{0}-{1}/{2}-{1}", PreferenceManager.GetBlueCannonAttack (), 180f, 300f));
			break;
		case WorkshopUIManager.CannonType.RED:
			PreferenceManager.SetRedCannonAttack (PreferenceManager.GetRedCannonAttack () + 6.0f);
			break;
		}
	}
	#endregion

	#region Bomb Stats

	/// <summary>
	/// Unlisted bomb types, including NONE, give 0.
	/// </summary>
	public static float GetBombAttack (WorkshopUIManager.BombType type) {
		switch (type) {
		case WorkshopUIManager.BombType.SMALL:
			return PreferenceManager.GetSmallBombAttack ();
		case WorkshopUIManager.BombType.MEDIUM:
			return PreferenceManager.GetMediumBombAttack ();
		case WorkshopUIManager.BombType.LARGE:
			return PreferenceManager.GetLargeBombAttack ();
		case WorkshopUIManager.BombType.GIANT:
			return PreferenceManager.GetGiantBombAttack ();
		}
		return 0;
	}

	/// <summary>
	/// Bombs share one divisor of 45 and subtract no base, so a small bomb at 22.5 reads 0.5.
	/// </summary>
	public static float GetPercentageBombAttack (WorkshopUIManager.BombType type) {
		switch (type) {
		case WorkshopUIManager.BombType.SMALL:
			return (PreferenceManager.GetSmallBombAttack ()) / 45f;
		case WorkshopUIManager.BombType.MEDIUM:
			return PreferenceManager.GetMediumBombAttack () / 45f;
		case WorkshopUIManager.BombType.LARGE:
			return PreferenceManager.GetLargeBombAttack () / 45f;
		case WorkshopUIManager.BombType.GIANT:
			return PreferenceManager.GetGiantBombAttack () / 45f;
		}
		return 0;
	}

	public static void SetBombAttack (float val, WorkshopUIManager.BombType type) {
		switch (type) {
		case WorkshopUIManager.BombType.SMALL:
			PreferenceManager.SetSmallBombAttack (val);
			break;
		case WorkshopUIManager.BombType.MEDIUM:
			PreferenceManager.SetMediumBombAttack (val);
			break;
		case WorkshopUIManager.BombType.LARGE:
			PreferenceManager.SetLargeBombAttack (val);
			break;
		case WorkshopUIManager.BombType.GIANT:
			PreferenceManager.SetGiantBombAttack (val);
			break;
		}
	}

	/// <summary>
	/// Every bomb size rises by the same 1.5, which is one thirtieth of the 45 divisor.
	/// </summary>
	public static void IncreaseBombAttack (WorkshopUIManager.BombType type) {
		switch (type) {
		case WorkshopUIManager.BombType.SMALL:
			PreferenceManager.SetSmallBombAttack (PreferenceManager.GetSmallBombAttack () + 1.5f);
			break;
		case WorkshopUIManager.BombType.MEDIUM:
			PreferenceManager.SetMediumBombAttack (PreferenceManager.GetMediumBombAttack () + 1.5f);
			break;
		case WorkshopUIManager.BombType.LARGE:
			PreferenceManager.SetLargeBombAttack (PreferenceManager.GetLargeBombAttack () + 1.5f);
			break;
		case WorkshopUIManager.BombType.GIANT:
			PreferenceManager.SetGiantBombAttack (PreferenceManager.GetGiantBombAttack () + 1.5f);
			break;
		}
	}
	#endregion

	#region Rocket Stats

	public static float GetRocketAttack (WorkshopUIManager.RocketType type) {
		switch (type) {
		case WorkshopUIManager.RocketType.STARTER:
			return PreferenceManager.GetStarterRocketAttack ();
		case WorkshopUIManager.RocketType.INTERMEDIATE:
			return PreferenceManager.GetIntermediateRocketAttack ();
		case WorkshopUIManager.RocketType.ADVANCED:
			return PreferenceManager.GetAdvancedRocketAttack ();
		case WorkshopUIManager.RocketType.EXPERT:
			return PreferenceManager.GetExpertRocketAttack ();
		}
		return 0;
	}

	/// <summary>
	/// Same base-and-span shape as cannons: ADVANCED at 330 gives (330 - 300) / 60 = 0.5.
	/// </summary>
	public static float GetPercentageRocketAttack (WorkshopUIManager.RocketType type) {
		switch (type) {
		case WorkshopUIManager.RocketType.STARTER:
			return (PreferenceManager.GetStarterRocketAttack () - 75f) / 15f;
		case WorkshopUIManager.RocketType.INTERMEDIATE:
			return (PreferenceManager.GetIntermediateRocketAttack () - 150f) / 30f;
		case WorkshopUIManager.RocketType.ADVANCED:
			return (PreferenceManager.GetAdvancedRocketAttack () - 300f) / 60f;
		case WorkshopUIManager.RocketType.EXPERT:
			return (PreferenceManager.GetExpertRocketAttack () - 450f) / 120f;
		}
		return 0;
	}

	public static void SetRocketAttack (float val, WorkshopUIManager.RocketType type) {
		switch (type) {
		case WorkshopUIManager.RocketType.STARTER:
			PreferenceManager.SetStarterRocketAttack (val);
			break;
		case WorkshopUIManager.RocketType.INTERMEDIATE:
			PreferenceManager.SetIntermediateRocketAttack (val);
			break;
		case WorkshopUIManager.RocketType.ADVANCED:
			PreferenceManager.SetAdvancedRocketAttack (val);
			break;
		case WorkshopUIManager.RocketType.EXPERT:
			PreferenceManager.SetExpertRocketAttack (val);
			break;
		}
	}

	/// <summary>
	/// As with cannons, each step is one tenth of its span: 1.5 of 15, 3 of 30, 6 of 60 and 12 of
	/// 120.
	/// </summary>
	public static void IncreaseRocketAttack (WorkshopUIManager.RocketType type) {
		switch (type) {
		case WorkshopUIManager.RocketType.STARTER:
			PreferenceManager.SetStarterRocketAttack (PreferenceManager.GetStarterRocketAttack () + 1.5f);
			break;
		case WorkshopUIManager.RocketType.INTERMEDIATE:
			PreferenceManager.SetIntermediateRocketAttack (PreferenceManager.GetIntermediateRocketAttack () + 3f);
			break;
		case WorkshopUIManager.RocketType.ADVANCED:
			PreferenceManager.SetAdvancedRocketAttack (PreferenceManager.GetAdvancedRocketAttack () + 6f);
			break;
		case WorkshopUIManager.RocketType.EXPERT:
			PreferenceManager.SetExpertRocketAttack (PreferenceManager.GetExpertRocketAttack () + 12f);
			break;
		}
	}
	#endregion

	#region Custom Weapon Slots
	/// <summary>
	/// Stores the ExtraSlot's underlying int, so reordering that enum changes what saved numbers
	/// mean.
	/// </summary>
	public static void SetExtraSlot (WorkshopUIManager.SlotType slot, WorkshopUIManager.ExtraSlot type) {
		switch (slot) {
		case WorkshopUIManager.SlotType.SLOT1:
			PreferenceManager.SetSlot1Weapon ((int)type);
			break;
		case WorkshopUIManager.SlotType.SLOT2:
			PreferenceManager.SetSlot2Weapon ((int)type);
			break;
		case WorkshopUIManager.SlotType.SLOT3:
			PreferenceManager.SetSlot3Weapon ((int)type);
			break;
		case WorkshopUIManager.SlotType.SLOT4:
			PreferenceManager.SetSlot4Weapon ((int)type);
			break;
		}
	}

	/// <summary>
	/// Enum.ToObject accepts any int, so a stored number with no matching member still comes back
	/// as that raw value rather than NONE. NONE is returned only for a slot outside the four cases.
	/// </summary>
	public static WorkshopUIManager.ExtraSlot GetExtraSlot (WorkshopUIManager.SlotType slot) {
		switch (slot) {
		case WorkshopUIManager.SlotType.SLOT1:
			return (WorkshopUIManager.ExtraSlot)(Enum.ToObject (typeof(WorkshopUIManager.ExtraSlot), PreferenceManager.GetSlot1Weapon ()));
		case WorkshopUIManager.SlotType.SLOT2:
			return (WorkshopUIManager.ExtraSlot)(Enum.ToObject (typeof(WorkshopUIManager.ExtraSlot), PreferenceManager.GetSlot2Weapon ()));
		case WorkshopUIManager.SlotType.SLOT3:
			return (WorkshopUIManager.ExtraSlot)(Enum.ToObject (typeof(WorkshopUIManager.ExtraSlot), PreferenceManager.GetSlot3Weapon ()));
		case WorkshopUIManager.SlotType.SLOT4:
			return (WorkshopUIManager.ExtraSlot)(Enum.ToObject (typeof(WorkshopUIManager.ExtraSlot), PreferenceManager.GetSlot4Weapon ()));
		}
		return WorkshopUIManager.ExtraSlot.NONE;
	}
	#endregion


	#region Cost of Upgrades

	/// <summary>
	/// Fixed prices that double per tier; they are not read from the store and not charged here.
	/// </summary>
	public static int GetCannonUpgradeCost (WorkshopUIManager.CannonType type) {
		switch (type) {
		case WorkshopUIManager.CannonType.YELLOW:
			return 30;
		case WorkshopUIManager.CannonType.ORANGE:
			return 60;
		case WorkshopUIManager.CannonType.RED:
			return 120;
		case WorkshopUIManager.CannonType.BLUE:
			return 240;
		}
		return 0;
	}

	/// <summary>
	/// Rocket prices double from 150 in the same way; a type outside the four, such as NONE, costs
	/// 0.
	/// </summary>
	public static int GetRocketUpgradeCost (WorkshopUIManager.RocketType type) {
		switch (type) {
		case WorkshopUIManager.RocketType.STARTER:
			return 150;
		case WorkshopUIManager.RocketType.INTERMEDIATE:
			return 300;
		case WorkshopUIManager.RocketType.ADVANCED:
			return 600;
		case WorkshopUIManager.RocketType.EXPERT:
			return 1200;
		}
		return 0;
	}
	#endregion

	#region Settings

    /// <summary>
    /// Flips the stored flag and returns the new state: zero becomes 1 and ON, and any nonzero
    /// becomes 0 and OFF.
    /// </summary>
    public static Constant.BOOL_STATE ToggleSound () {
        var intState = PreferenceManager.GetSoundOn ();
        if (intState == 0) {
            PreferenceManager.SetSoundOn (1);
            return Constant.BOOL_STATE.ON;
        } else {
            PreferenceManager.SetSoundOn (0);
            return Constant.BOOL_STATE.OFF;
        }
    }
	
    public static bool IsSoundOn () {
        var intState = PreferenceManager.GetSoundOn ();
        if (intState == 0) {
            return false;
        } else return true;
    }
	
    /// <summary>
    /// Same flip rule as ToggleSound, applied to the music flag.
    /// </summary>
    public static Constant.BOOL_STATE ToggleMusic () {
        var intState = PreferenceManager.GetMusicOn ();
        if (intState == 0) {
            PreferenceManager.SetMusicOn (1);
            return Constant.BOOL_STATE.ON;
        } else {
            PreferenceManager.SetMusicOn (0);
            return Constant.BOOL_STATE.OFF;
        }
    }
	
    public static bool IsMusicOn () {
        var intState = PreferenceManager.GetMusicOn ();
        if (intState == 0) {
            return false;
        } else return true;
    }
	
    /// <summary>
    /// Same flip rule as ToggleSound, applied to the notification flag.
    /// </summary>
    public static Constant.BOOL_STATE ToggleNotification () {
        var intState = PreferenceManager.GetNotificationOn ();
        if (intState == 0) {
            PreferenceManager.SetNotificationOn (1);
            return Constant.BOOL_STATE.ON;
        } else {
            PreferenceManager.SetNotificationOn (0);
            return Constant.BOOL_STATE.OFF;
        }
    }
	
    public static bool IsNotificationOn () {
        var intState = PreferenceManager.GetNotificationOn ();
        if (intState == 0) {
            return false;
        } else return true;
    }


    #endregion

    #region Ad Settings

    /// <summary>
    /// Stored as 1 or 0; the matching getter treats any nonzero as true.
    /// </summary>
    public static void SetHasFacebookLiked(bool val) {
        if (val)
            PreferenceManager.SetFacebookLiked(1);
        else
            PreferenceManager.SetFacebookLiked(0);
    }

    public static void SetHasRemovedAds(bool val) {
        if (val)
            PreferenceManager.SetAdsRemoved(1);
        else
            PreferenceManager.SetAdsRemoved(0);
    }

    public static bool GetHasFacebookLiked() {

        int val = PreferenceManager.GetFacebookLiked();

        if (val == 0)
            return false;

        return true;
    }

    public static bool GetHasRemovedAds() {

        int val = PreferenceManager.GetAdsRemoved();

        if (val == 0)
            return false;

        return true;
    }
    #endregion

    #region XP Charts

    /// <summary>
    /// Adds to the XP that feeds the level-up bar, then raises OnXPChanged with the new fraction.
    /// It neither compares against the threshold nor changes the level, so current 90, increment 30
    /// and threshold 100 gives a bar value of 1.2.
    /// </summary>
    public static void IncrementCurrentXP(int increment) {

        int current = PreferenceManager.GetCurrentXP();

        current += increment;

        PreferenceManager.SetCurrentXP(current);

        OnXPChanged?.Invoke(GetPercentageLevelUpBar());
    }

    public static void SetCurrentXP(int val) {

        PreferenceManager.SetCurrentXP(val);

        OnXPChanged?.Invoke(GetPercentageLevelUpBar());
    }

    /// <summary>
    /// After the reset the bar reads 0, unless the threshold is also 0, where 0/0 gives NaN.
    /// </summary>
    public static void ResetCurrentXP() {
        PreferenceManager.SetCurrentXP(0);

        OnXPChanged?.Invoke(GetPercentageLevelUpBar());
    }

    /// <summary>
    /// Float division of current XP by the next threshold: 45 of 150 gives 0.3. A threshold of 0
    /// yields infinity or NaN instead of an exception, since both operands are float.
    /// </summary>
    public static float GetPercentageLevelUpBar() {
        float current = PreferenceManager.GetCurrentXP();
        float next = PreferenceManager.GetNextLevelUpXP();

        return (current / next);
    }

    /// <summary>
    /// Adds to the same stored level that Setlevel writes. Level 4 with increment 1 stores 5, shows
    /// the level-up screen for 5 and raises the event with 5. XP and the threshold are left to the
    /// caller.
    /// </summary>
    public static void IncrementCurrentLevel(int increment) {
        int current = PreferenceManager.GetCurrentLevelNumber();
        current += increment;
        PreferenceManager.SetCurrentLevelNumber(current);

        // FindObjectOfType returns null when no AchievementsUIManager is in the loaded scene; the
        // level-up screen is then skipped, but OnLevelValueChanged is still raised.
        FindObjectOfType<AchievementsUIManager>()?.ShowLevelUp(current);

        OnLevelValueChanged?.Invoke(current);
    }

    public static int GetCurrentLevel() {
        return PreferenceManager.GetCurrentLevelNumber();
    }

    /// <summary>
    /// Changing the threshold also moves the bar, so listeners get the recomputed fraction.
    /// </summary>
    public static void SetNextlevelUpXP(int val) {
        PreferenceManager.SetNextLevelUpXP(val);

        OnXPChanged?.Invoke(GetPercentageLevelUpBar());
    }

    public static void IncrementNextlevelUpXP(int increment) {
        int current = PreferenceManager.GetNextLevelUpXP();

        current += increment;

        PreferenceManager.SetNextLevelUpXP(current);

        OnXPChanged?.Invoke(GetPercentageLevelUpBar());
    }

    #endregion

    #region Tutorial
    /// <summary>
    /// Three separate tutorial flags, each saved as 1 or 0 and read back with any nonzero as true.
    /// </summary>
    public static void SetHasBeenThroughGamePlayTutorial(bool val) {
        PreferenceManager.SetGamePlayTutorialComplete(val?1:0);
    }

    public static bool GetHasBeenThroughGamePlayTutorial() {
        return (PreferenceManager.GetGamePlayTutorialComplete() == 0) ? false : true;
    }

    public static void SetHasBeenThroughCompleteTutorial(bool val) {
        PreferenceManager.SetTutorialComplete(val?1:0);
    }

    public static bool GetHasBeenThroughCompleteTutorial() {
        return (PreferenceManager.GetTutorialComplete() == 0) ? false : true;
    }

    public static void SetHasBeenThroughWorkshopTutorial(bool val) {
        PreferenceManager.SetWorkshopTutorialComplete(val ? 1 : 0);
    }

    public static bool GetHasBeenThroughWorkshopTutorial() {
        return (PreferenceManager.GetWorkshopTutorialComplete() == 0) ? false : true;
    }

    /// <summary>
    /// Writes the tutorial loadout and fills all four extra slots with bombs; the cannon choice and
    /// the purchase strings are left as they are.
    /// </summary>
    public static void SetupHeliForTutorial() {

        // Set the tutorial helicopter and weapons
        SetSelectedHelicopter(StoreUIManager.StoreHeliType.APACHE);
        SetSelectedRocket(WorkshopUIManager.RocketType.STARTER);
        SetSelectedBomb(WorkshopUIManager.BombType.SMALL);
        SetExtraSlot(WorkshopUIManager.SlotType.SLOT1, WorkshopUIManager.ExtraSlot.BOMB);
        SetExtraSlot(WorkshopUIManager.SlotType.SLOT2, WorkshopUIManager.ExtraSlot.BOMB);
        SetExtraSlot(WorkshopUIManager.SlotType.SLOT3, WorkshopUIManager.ExtraSlot.BOMB);
        SetExtraSlot(WorkshopUIManager.SlotType.SLOT4, WorkshopUIManager.ExtraSlot.BOMB);
    }

    /// <summary>
    /// Writes a fixed loadout rather than restoring whatever was chosen before
    /// SetupHeliForTutorial. Rocket and bomb go to code 4 and every slot to NONE.
    /// </summary>
    public static void UnsetTutorialHeli() {

        SetSelectedHelicopter(StoreUIManager.StoreHeliType.LITTLEBIRD);
        SetSelectedRocket(WorkshopUIManager.RocketType.NONE);
        SetSelectedBomb(WorkshopUIManager.BombType.NONE);
        SetExtraSlot(WorkshopUIManager.SlotType.SLOT1, WorkshopUIManager.ExtraSlot.NONE);
        SetExtraSlot(WorkshopUIManager.SlotType.SLOT2, WorkshopUIManager.ExtraSlot.NONE);
        SetExtraSlot(WorkshopUIManager.SlotType.SLOT3, WorkshopUIManager.ExtraSlot.NONE);
        SetExtraSlot(WorkshopUIManager.SlotType.SLOT4, WorkshopUIManager.ExtraSlot.NONE);
    }

	#endregion

	#region GodMode
	/// <summary>
	/// Saved as 1 or 0; GetGodMode reads any nonzero as on.
	/// </summary>
	public static void SetGodMode (bool godFlag) {
		if (godFlag) {
			PreferenceManager.SetGodMode (1);
		} else {
			PreferenceManager.SetGodMode (0);
		}
	}

	/// <summary>
	/// The value follows the mission's helicopter and falls back to 500.
	/// </summary>
	public static int GetPlayerHealth () {
		// Reads the cached type on Constant, not the stored selection from GetSelectedHelicopter,
		// so the result depends on what that cache holds at call time.
		var type = Constant.CachedSelectedHeli;
		switch (type) {
		case StoreUIManager.StoreHeliType.LITTLEBIRD:
			return 500;
		case StoreUIManager.StoreHeliType.KAWASAKI:
			return 550;
		case StoreUIManager.StoreHeliType.HIND:
			return 600;
		case StoreUIManager.StoreHeliType.APACHE:
			return 650;
		}
		return 500;
	}

	public static bool GetGodMode () {
		int cheats = PreferenceManager.GetGodMode ();
		return cheats == 0 ? false : true;
	}

	/// <summary>
	/// Each helicopter limits which cannons it may take: APACHE any, HIND up to RED, and KAWASAKI
	/// and LITTLEBIRD only ORANGE or YELLOW. Purchase state is read for all four first, and cannons
	/// the helicopter may not take are passed as false.
	/// </summary>
	public static void SelectAppropriateCannon () {
		var heli = GetSelectedHelicopter ();
		var blue = IsCannonBought (WorkshopUIManager.CannonType.BLUE);
		var red = IsCannonBought (WorkshopUIManager.CannonType.RED);
		var orange = IsCannonBought (WorkshopUIManager.CannonType.ORANGE);
		var yellow = IsCannonBought (WorkshopUIManager.CannonType.YELLOW);
		switch (heli) {
		case StoreUIManager.StoreHeliType.APACHE:
			SelectBestPossibleCannon (blue, red, orange, yellow);
			break;
		case StoreUIManager.StoreHeliType.HIND:
			SelectBestPossibleCannon (false, red, orange, yellow);
			break;
		case StoreUIManager.StoreHeliType.KAWASAKI:
			SelectBestPossibleCannon (false, false, orange, yellow);
			break;
		case StoreUIManager.StoreHeliType.LITTLEBIRD:
			SelectBestPossibleCannon (false, false, orange, yellow);
			break;
		}
	}

	/// <summary>
	/// Picks the first true flag in the order blue, red, orange, yellow. If all are false the
	/// stored selection stays as it was, so a LITTLEBIRD owner with only BLUE bought keeps the old
	/// choice.
	/// </summary>
	public static void SelectBestPossibleCannon (bool blue, bool red, bool orange, bool yellow) {
		if (blue) {
			SetSelectedCannon (WorkshopUIManager.CannonType.BLUE);
		} else if (red) {
			SetSelectedCannon (WorkshopUIManager.CannonType.RED);
		} else if (orange) {
			SetSelectedCannon (WorkshopUIManager.CannonType.ORANGE);
		} else if (yellow) {
			SetSelectedCannon (WorkshopUIManager.CannonType.YELLOW);
		}
	}
	#endregion

	#region Rewards
    /// <summary>
    /// The key is the fixed prefix followed by id, so the getter must receive the identical id
    /// string. Passing false stores 0 and locks the achievement again.
    /// </summary>
    public static void UnlockAchievement(string id, bool done) {
        if (done)
            PlayerPrefs.SetInt("AA3D-Achievement" + id, 1);
        else
            PlayerPrefs.SetInt("AA3D-Achievement" + id, 0);
    }

    public static bool IsUnlockedAchievement(string id) {
        // Ids never written read as 0, and so as locked.
        int val = PlayerPrefs.GetInt("AA3D-Achievement" + id, 0);

        if (val == 0)
            return false;

        return true;
    }
    #endregion
}
