/*
 * Chooses what a dropped pickup is and how much it is worth. Start caches the pickup list for
 * Constant.CURRENT_LVL. getPickUp then either applies rules based on player state or picks by a
 * random roll over that list. Coins, cash and health get an amount rolled from their matching
 * range. Shield, bomb and any other type get 1.
 */
using UnityEngine;
using System;

public class PickUpDataHandler : MonoBehaviour {

	public Constant.PICK_UP[] level1pickups,
	level2pickups,
	level3pickups,
	level4pickups,
	level5pickups,
	level6pickups,
	level7pickups,
	level8pickups,
	level9pickups,
	level10pickups;

	/// <summary>
	/// Set in Start. Both pickup choosers and checkIfPickUpExistInCurrentLevel read it, so Start
	/// must have run first.
	/// </summary>
	Constant.PICK_UP[] currentLevelPickUps;

	//Variables for Heuristic Algorithms;
	public int EnemyCountForBombThreshold;
	public float healthThresholdPercentage = 20;


	public bool isheuristicBased;

	public DTO.ValueRangeForRandom CoinsRange, CashRange,HealthRange;

	void Start () {
		currentLevelPickUps = getPickupListForLevel(Constant.CURRENT_LVL);		
	}

	public Constant.PICK_UP getPickUpOnHurristicsBased(){

		//get all player variable for finding out the right pickup.
		GameObject playerObj = GameObject.FindGameObjectWithTag(Constant.TAGS.PLAYER);
		if(playerObj != null){
			PlayerCollisionScript playerCollision = playerObj.GetComponent<PlayerCollisionScript>();
			float healthPercentage = (playerCollision.getCurrentHealth()/ playerCollision.getMaxHealth()) * 100;

			// Only one branch is tried. If Health is in the level list, Shield, Bomb and Cash are
			// never considered, and a player at or above the threshold gets Coins.
			if(checkIfPickUpExistInCurrentLevel(Constant.PICK_UP.Health)){
				//Check if player health below threshold limit and is available in current level.
				if(healthPercentage < healthThresholdPercentage)	return Constant.PICK_UP.Health;
			}
			else if (checkIfPickUpExistInCurrentLevel(Constant.PICK_UP.Shield)){

				//Check if player health is below threshold limit and is available in current level.
				//Shields are given when players health is less then 90% only.
				if(healthPercentage < 90f ) return Constant.PICK_UP.Shield;
			}
			else {
				//Check the number of enemies in screen and give bomb if the number is above the threshold limit.
				if(checkIfPickUpExistInCurrentLevel(Constant.PICK_UP.Bomb) && GameObject.FindGameObjectsWithTag(Constant.TAGS.ENEMY).Length > EnemyCountForBombThreshold)
				   	return Constant.PICK_UP.Bomb;
				// Cash is returned whenever it is listed, even when the bomb test just failed.
				if(checkIfPickUpExistInCurrentLevel(Constant.PICK_UP.Cash))
					return Constant.PICK_UP.Cash;
			}

		}
		// Coins is the fallback when no rule fires or no object is tagged as the player.
		return Constant.PICK_UP.Coins;

	}

	public DTO.Pickup getPickUp(){

		Constant.PICK_UP pickUpName;
		if(isheuristicBased) pickUpName = getPickUpOnHurristicsBased();
		else pickUpName = getPickUpProbabiltyBased();


		switch(pickUpName){
			case Constant.PICK_UP.Cash:
				return new DTO.Pickup(pickUpName, UnityEngine.Random.Range(CashRange.MinValue, CashRange.MaxValue));
			case Constant.PICK_UP.Coins:
				return new DTO.Pickup(pickUpName, UnityEngine.Random.Range(CoinsRange.MinValue, CoinsRange.MaxValue));
			case Constant.PICK_UP.Health:
				return new DTO.Pickup(pickUpName, UnityEngine.Random.Range(HealthRange.MinValue, HealthRange.MaxValue));
			case Constant.PICK_UP.Shield: 
				return new DTO.Pickup(pickUpName, 1);
			case Constant.PICK_UP.Bomb:
				return new DTO.Pickup(pickUpName, 1);
			default:
				return new DTO.Pickup(pickUpName, 1);
		}

	}

	private Constant.PICK_UP getPickUpProbabiltyBased(){
		int pickArrayIndex = 0;
		// The roll of 1–98 is split into bands of 100 / Length. With 6 entries the band is 16, so
		// rolls 1–15 give index 0 and rolls 96–98 give index 6.
		pickArrayIndex = UnityEngine.Random.Range(1, 99) / (100/currentLevelPickUps.Length);
		// Moves rolls that overflow onto the last entry, so with 6 entries index 5 covers rolls
		// 80–98. An empty list divides by zero above.
		pickArrayIndex = Mathf.Min(pickArrayIndex, currentLevelPickUps.Length - 1);
		return currentLevelPickUps[pickArrayIndex];
	}

	public Constant.PICK_UP[] getPickupListForLevel(int level){
		Constant.PICK_UP[] pickUps;
		switch(level){
				case 1:
					pickUps = level1pickups;
					break;
				case 2:
					pickUps = level2pickups;
					break;
				case 3:
					pickUps = level3pickups;
					break;
				case 4:
					pickUps = level4pickups;
					break;
				case 5:
					pickUps = level5pickups;
					break;
				case 6:
					pickUps = level6pickups;
					break;
				case 7:
					pickUps = level7pickups;
					break;
				case 8:
					pickUps = level8pickups;
					break;
				case 9:
					pickUps = level9pickups;
					break;
				case 10:
					pickUps = level10pickups;
					break;
				// Levels outside 1 to 10 reuse the level 1 list.
				default:
					pickUps = level1pickups;
					break;
		}		
		return pickUps;
	}

	private bool checkIfPickUpExistInCurrentLevel(Constant.PICK_UP mPickUp){
		// Array.IndexOf returns -1 when the value is absent.
		return Array.IndexOf(currentLevelPickUps, mPickUp) > -1;
	}

}
