/*
 * Chooses one secondary weapon to offer after a level ends, from the player's cash and the stored
 * bought flags, and shows its sprite, name and price in WeaponView. showWeaonToBuy runs
 * weaponToShow, then sets weaponIndex with the win or lose rule, and may hide this object before
 * filling in the details. Prices are column 1 of SecondarySelectionHandler.WeaponsDetail, with row
 * = weapon value minus one. The store button resumes play and reloads the main UI after a delay.
 */
using System;
using UnityEngine;

public class LevelCompleteStoreScript : MonoBehaviour
{
	bool isLevelWon;
	/// <summary>
	/// Holds a Player_Secondary_Weapon_Type value as an int, starting at 1; price lookups use
	/// weaponIndex - 1 as the row.
	/// </summary>
	int weaponIndex = 1;
	const int TOTAL_WEAPONS = 9;
	public GameObject WeaponView;
	public GameObject BGWait;
	public LevelCompleteScript lvlCompleteScript;
	public Constant.Player_Secondary_Weapon_Type[] weaponsOrderedList;


	// Use this for initialization
	void Start ()
	{
	}

	public void showWeaonToBuy(bool isWon)
	{
		isLevelWon = isWon;
	
		
		weaponToShow ();
		
		if (isWon)
		{
			weaponToShowInWinCase ();
		}
		else
		{
			weaponToShowInLoseCase ();
		}
		// Hides this object when the pick is value 1 and cash is below the row 0 price; the
		// details below are still loaded.
		if (weaponIndex == 1 && PreferenceManager.GetCash() < Convert.ToInt32(SecondarySelectionHandler.WeaponsDetail[0, 1]))
		{
		
			gameObject.SetActive (false);
			}
		
		loadWeaponDetails ();
	}
	
	void loadWeaponDetails ()
	{
		WeaponView.transform.FindChild("CashText").gameObject.SetActive (true);
		WeaponView.transform.FindChild("CashIcon").gameObject.SetActive (true);
		// The sprite id is looked up by the name getSpriteNameForWeapon returns, and the shown
		// name is the enum member's name.
		WeaponView.transform.FindChild("WeaponImg").GetComponent<tk2dSprite>().spriteId= WeaponView.transform.FindChild("WeaponImg").GetComponent<tk2dSprite>().GetSpriteIdByName(getSpriteNameForWeapon((Constant.Player_Secondary_Weapon_Type)weaponIndex));
		WeaponView.transform.FindChild("WeaponText").GetComponent<TextMesh>().text=((Constant.Player_Secondary_Weapon_Type)weaponIndex).ToString();
		WeaponView.transform.FindChild("CashText").GetComponent<TextMesh>().text=SecondarySelectionHandler.WeaponsDetail[weaponIndex - 1, 1];
			
	}
	
	public void onStorePressed()
	{
		gameObject.transform.position = new Vector3 (0, 0, 0);
		BGWait.SetActive(true);
		transform.parent.GetComponent<LevelCompleteScript> ().relifeUnit();
		Constant.resumeGame();
		Constant.ShowStoreOnMain = true;
		// Invoke finds loadLevel by its string name, so renaming that method stops the scene
		// change; BGWait stays shown during the 2-second delay.
		Invoke("loadLevel", 2f);
		
	}
	
	void loadLevel ()
	{
		Application.LoadLevel ("UIMain");
	}
	
	public void onBuyPressed()
	{
		if (isLevelWon)
		{
			// A won level advances CURRENT_LVL before handing off to the level-complete script's
			// store action.
			Constant.CURRENT_LVL ++;
		}
		
		lvlCompleteScript.onStorePressed ();	
		
		
	}
	
	public void onClosePressed()
	{
		gameObject.SetActive (false);
	}
	
	void BuyWeapon (int weaponId)
	{
		// Subtracts the price by passing its negation to addCash.
		PreferenceManager.addCash (-Convert.ToInt32 (SecondarySelectionHandler.WeaponsDetail [weaponId - 1, 1]));
		PreferenceManager.SetWeaponBought (((Constant.Player_Secondary_Weapon_Type)weaponIndex), 1);
		PreferenceManager.SetSelectedWeapon (weaponIndex);
	}
	void weaponToShow ()
	{
		int cash = PreferenceManager.GetCash ();
		print ("current cash : " + cash);
		// Scans values 1 to 8 except 7, keeping the priciest weapon whose flag is 0 that cash
		// covers and that costs more than the current pick. Example: cash 500, prices 100, 300,
		// 600 for values 1 to 3, starting at 1, gives 2.
		for (int i = 1; i < TOTAL_WEAPONS; ++i)
		{
			if(i!=7 && i!=11 &&i!=12)
			{
			bool bought = PreferenceManager.GetWeaponBought (((Constant.Player_Secondary_Weapon_Type)i)) == 0;
			if (bought)
			{
				int weaponCost = Convert.ToInt32 (SecondarySelectionHandler.WeaponsDetail [i - 1, 1]);
				print ("weapon cost : " + weaponCost);
				if (cash >= weaponCost && weaponCost > Convert.ToInt32 (SecondarySelectionHandler.WeaponsDetail [weaponIndex - 1, 1]))
				{
					weaponIndex = i;
				}
			
			}
			}
		}

		
	}

	void weaponToShowInLoseCase ()
	{

		int cash = PreferenceManager.GetCash ();
		
		print ("current cash : " + cash);
		
		int unlockedWeaponIndex = -1;
		int lockedWeaponIndex = 0;
		
		// Leaves unlockedWeaponIndex at the last list position whose flag is not 0, or -1 if none,
		// so the candidate is the next position (0 when none).
		for (int i = 0; i < weaponsOrderedList.Length; ++i)
		{
			bool bought = PreferenceManager.GetWeaponBought (weaponsOrderedList [i]) == 0;
			
			if (!bought)
			{
				unlockedWeaponIndex = i;
				
			}
		}
		
		lockedWeaponIndex = unlockedWeaponIndex + 1;
		
		// The candidate is offered only if it exists in the list and cash covers its price;
		// otherwise Shield is shown.
		if (lockedWeaponIndex < weaponsOrderedList.Length && cash >= Convert.ToInt32 (SecondarySelectionHandler.WeaponsDetail [Convert.ToInt32 (weaponsOrderedList [lockedWeaponIndex]) - 1, 1]))
		{
			weaponIndex =Convert.ToInt32(weaponsOrderedList[lockedWeaponIndex]);
		}
		else 
		{
			weaponIndex=(int)Constant.Player_Secondary_Weapon_Type.Shield;
		}
		
	}

	
	void weaponToShowInWinCase ()
	{
		int cash = PreferenceManager.GetCash ();
		
		print ("current cash : " + cash);
		
		
		int unlockedWeaponIndex = 0;
		// Walks from the end and stops at the first entry with flag 0 that cash covers; if none
		// qualifies, position 0 is used regardless of price.
		for (int i = weaponsOrderedList.Length - 1; i >= 0; --i)
		{
			bool bought = PreferenceManager.GetWeaponBought (weaponsOrderedList [i]) == 0;
			
			if (bought && cash >= Convert.ToInt32 (SecondarySelectionHandler.WeaponsDetail [Convert.ToInt32 (weaponsOrderedList [i]) - 1, 1]))
			{
				unlockedWeaponIndex = i;
				break;
				
			}
		}
		
		weaponIndex = Convert.ToInt32(weaponsOrderedList[unlockedWeaponIndex]);
			
	}
	
	/// <summary>
	/// Maps each weapon type to its tk2d sprite name; any unlisted value falls back to the Shield
	/// sprite.
	/// </summary>
	public string getSpriteNameForWeapon(Constant.Player_Secondary_Weapon_Type weaponType)
	{
		switch (weaponType) 
		{
			case Constant.Player_Secondary_Weapon_Type.RocketI : 
				return "rocket";
			case Constant.Player_Secondary_Weapon_Type.Wingmen :
				return "Wingmen";
			case Constant.Player_Secondary_Weapon_Type.LaserPallets :
				return "lazer";
			case Constant.Player_Secondary_Weapon_Type.TrackerGun :
				return "fire-2";
			case Constant.Player_Secondary_Weapon_Type.DiamondShot :
				return "bullet";
			case Constant.Player_Secondary_Weapon_Type.FlameThrower :
				return "fire-ball";
			case Constant.Player_Secondary_Weapon_Type.LazerTracker :
				return "LaserTracker";
			case Constant.Player_Secondary_Weapon_Type.TwinLaser :
				return "TwinLaser";
			case Constant.Player_Secondary_Weapon_Type.GreenWave :
				return "fire-4";
			case Constant.Player_Secondary_Weapon_Type.LaserWall :
				return "fire-3";
			case Constant.Player_Secondary_Weapon_Type.LaserBurst :
				return "fire-1";
			case Constant.Player_Secondary_Weapon_Type.Lazer:
				return "lazer-tracker";
			case Constant.Player_Secondary_Weapon_Type.Shield :
				return "Shield";
			default :
				return "Shield";
			
		}
	}
}
