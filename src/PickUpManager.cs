/*
 * Spawns pickups from a prefab and, after each one, schedules a default pickup five seconds later
 * at positionTopMiddle. When isStreekBased is false, a cooldown of deltaTimeForPickup seconds
 * gates every spawn. Each pickup gets its data from objPickUpDataHandler and its spinner sprite
 * from its type.
 */
using System;
using UnityEngine;

public class PickUpManager : MonoBehaviour {
    public PickUpScript mPickUpPrefab;
    public Vector3 positionTopLeft;
    public Vector3 positionTopMiddle;
    public bool isStreekBased;
    public PickUpDataHandler objPickUpDataHandler;
    public int streekCount = 10;
    /// <summary>
    /// MinValue lets the first time-gated call pass the cooldown check.
    /// </summary>
    private DateTime lastpickUpTime = DateTime.MinValue;
    public int deltaTimeForPickup;
    private int count;

    // Use this for initialization
    void Start() {
    }


    // Update is called once per frame
    void Update() {

    }

    public void showPickUp(bool isDefault, Vector3 position) {
        
        if (!isStreekBased) {
            // A call rejected here returns before the Invoke below, so it schedules nothing; with
            // deltaTimeForPickup above 5 the timed chain stops at its first link.
            if ((DateTime.Now - lastpickUpTime).TotalSeconds < deltaTimeForPickup) {
                return;
            }
            lastpickUpTime = DateTime.Now;
        }

        // Spawned at the manager's own position and moved to the requested position further down.
        PickUpScript pickup =(PickUpScript) Instantiate(mPickUpPrefab, this.transform.position, Quaternion.identity);

        if (Constant.IS_TUTORIAL_ACTIVE)
        {
            GameObject tutorialHandlerObject = GameObject.FindGameObjectWithTag(Constant.TAGS.tutorialHandler);
            if (tutorialHandlerObject != null)
                StartCoroutine(tutorialHandlerObject.GetComponent<TutorialHandler>().PerformTutorialStep(GameData.TutorialStep.PICKUP_GET, pickup.gameObject, 0f));
        }
        
        pickup.mPickUp = objPickUpDataHandler.getPickUp();
        // A kill streak's pickup is a coin bomb, the secondary weapon of the HUD's coin converter;
        // the default ones are the level's.
        if (!isDefault) {
            pickup.mPickUp.isSecondaryWeaponUpgrade = true;
            pickup.mPickUp.mSecondaryWeaponType = Constant.Player_Secondary_Weapon_Type.CoinBomb;
        }
        
        pickup.transform.position = position;
        if (pickup.mPickUp.isSecondaryWeaponUpgrade) {
            // Weapon upgrades use the weapon type's enum name as the sprite name; other pickups
            // map their type through spriteNameForType.
            pickup.transform.FindChild("spinner").GetComponent<tk2dSprite>().spriteId = pickup.transform.FindChild("spinner").GetComponent<tk2dSprite>().GetSpriteIdByName(pickup.mPickUp.mSecondaryWeaponType.ToString());    
        }
        else {
            pickup.transform.FindChild("spinner").GetComponent<tk2dSprite>().spriteId = pickup.transform.FindChild("spinner").GetComponent<tk2dSprite>().GetSpriteIdByName(spriteNameForType(pickup.mPickUp.mType));    
        }
        Invoke("showPickUp", 5);
        count++;
    }

    /// <summary>
    /// The timed pickup that each pickup brings 5 seconds later: a default one, falling from
    /// positionTopMiddle.
    /// </summary>
    public void showPickUp() {
        showPickUp(true, positionTopMiddle);
    }

    /// <summary>
    /// Maps a pickup type to its sprite name; any type not listed falls back to "coin".
    /// </summary>
    public string spriteNameForType(Constant.PICK_UP type) {
        switch(type) {
            case Constant.PICK_UP.Bomb:
                return "bombPickup";
            case Constant.PICK_UP.Coins:
                return "coins";
            case Constant.PICK_UP.Cash:
                return "cash";
            case Constant.PICK_UP.Shield:
                return "shield";
            case Constant.PICK_UP.Health:
                return "health";
            default:
                return "coin";
        }
    }
}
