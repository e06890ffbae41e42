/*
 * Drives the in-mission HUD: health bars, ammo dots, reload flashing, bomb, shield and coin-bomb
 * counts, and the end-of-mission screen. Start sorts the ammo dots, waits two physics steps,
 * clears the scorecard and hooks the player's death. It then rescans for enemies every half
 * second, adding each new one to TotalEnemies and to OnEnemyDeath. Enemy kills add score and gold;
 * reaching the enemy total, or the player dying, runs showFailAfterDelay, which the isEndShown
 * flag lets through once. Weapon buttons check the tutorial step and the stock before spending a
 * weapon and refreshing its count.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class HUDHandler : MonoBehaviour
{
    [SerializeField]
    private PlayerEntity Player;
    public TutorialHandler tutorialHandler;
    public HealthController player;
    public GameObject[] healthBars;
    public GameObject sheildBar;
    public GameObject BombUI;
    public GameObject HealthUI;
    public GameObject SheildUI;
    public TextMesh sheildCount;
    public TextMesh bombCount;
    public TextMesh coinBombCount;

    public GameObject Ammo;
    public TextMesh ReloadText;
    public OneTimeOffer.OneTimeOfferEnum offerId;

    private GameObject[] AmmoStatus;
    public UIManager _UIManager;

    /// <summary>
    /// Keeps Reload from stacking a second flashing coroutine; StopReload clears it.
    /// </summary>
    bool isReloading = false;
    /// <summary>
    /// Seconds gathered while health is at or below 20%; each time it passes 0.5 the red bar
    /// toggles and it restarts at zero.
    /// </summary>
    float blinkRate;
    /// <summary>
    /// Never reset in this class, so each HUD instance opens at most one end screen.
    /// </summary>
    bool isEndShown = false;

    public void Reload()
    {

        if (!isReloading)
        {
            isReloading = true;
            // Started by name so StopReload can stop it with StopCoroutine under the same name.
            StartCoroutine("FlashReloadText");
        }
    }

    void OnEnable()
    {
        AdManager.LoadMopubInterstitial();
        TapdaqAdManagerU4.LoadCP(Constant.CURRENT_LVL);
    }

    public void StopReload()
    {
        StopCoroutine("FlashReloadText");
        ReloadText.gameObject.SetActive(false);
        isReloading = false;
    }

    /// <summary>
    /// Loops until stopped: shown 0.5 s, hidden 0.5 s, one blink per second.
    /// </summary>
    IEnumerator FlashReloadText()
    {
        while (true)
        {
            ReloadText.gameObject.SetActive(true);
            yield return new WaitForSeconds(0.5f);
            ReloadText.gameObject.SetActive(false);
            yield return new WaitForSeconds(0.5f);
        }
    }

    IEnumerator Start()
    {
        PlayerPreferenceManager.IsComingFromGamePlay = true;

        if (!AreBombsEnabled())
        {
            BombUI.SetActive(false);
        }

        AmmoStatus = GameObject.FindGameObjectsWithTag("AmmoDot");
        // Sorting by local z rotation puts the dots in angle order, so UpdateAmmo lights them from
        // the smallest angle up.
        Array.Sort(AmmoStatus, new CustomTransformComparer());
        yield return new WaitForFixedUpdate();
        yield return new WaitForFixedUpdate();
        // Clearing happens before the scan below starts adding to TotalEnemies.
        AssemblyCSharp.Scorecard.GetInstance().ClearScorecard();
        updateBombText();
        updateCoinBombText();

		GameObject.FindGameObjectWithTag(Constants.TANK3D_TAG_PLAYER).GetComponent<HealthController> ().onDeath += OnDeath;
		//getting death event from enemies
		// Enemies are looked for again every half second, so those spawned later count toward the
		// win too.
		List<HealthController> counted = new List<HealthController>();
		while (true)
		{
			foreach (GameObject enemy in GameObject.FindGameObjectsWithTag(Constants.TANK3D_TAG_ENEMY))
			{
				HealthController h = enemy.GetComponent<HealthController>();
				// The counted list stops a later scan from counting an enemy twice or subscribing
				// OnEnemyDeath to it a second time, which would count one kill twice.
				if (counted.Contains(h))
					continue;
				counted.Add(h);
				AssemblyCSharp.Scorecard.GetInstance().TotalEnemies++;
				h.onDeath += OnEnemyDeath;
			}
			yield return new WaitForSeconds(0.5f);
		}
    }

    public void SetAmmo(float percent)
    {
        // Looked up here too when SetAmmo runs before Start has filled the array.
        if (AmmoStatus == null || AmmoStatus.Length == 0)
        {
            AmmoStatus = GameObject.FindGameObjectsWithTag("AmmoDot");
            Array.Sort(AmmoStatus, new CustomTransformComparer());
        }

        // All dots go dark first so a lower percent leaves no stale dots lit.
        foreach (GameObject dot in AmmoStatus)
        {
            dot.SetActive(false);
        }

        UpdateAmmo(percent);
    }

    void UpdateAmmo(float percent)
    {
        // Dot i lights while i / Length is below percent. With 10 dots and 0.35, dots 0 to 3 light
        // (0.3 < 0.35) and dot 4 stops the loop (0.4); 0 lights none, 1 lights all.
        for (int i = 0; i < AmmoStatus.Length && ((float)i / (float)AmmoStatus.Length) < percent; i++)
        {
            AmmoStatus[i].SetActive(true);
        }
    }

    class CustomTransformComparer : IComparer<GameObject>
    {
        public int Compare(GameObject x, GameObject y)
        {
            // localEulerAngles reports z in the range 0 to 360, so a dot at -10 degrees sorts as
            // 350, after one at 20.
            if (x.transform.localEulerAngles.z > y.transform.localEulerAngles.z)
            {
                return 1;
            }
            else if (x.transform.localEulerAngles.z < y.transform.localEulerAngles.z)
            {
                return -1;
            }
            else
            {
                return 0;
            }
        }
    }

    /// <summary>
    /// The values index healthBars, so that array must be ordered green, yellow, red.
    /// </summary>
    public enum HealthBars
    {
        GREEN = 0,
        YELLOW,
        RED
    }

    void Update()
    {
        float healthPerc = player.health / player.TotalHealth;
        if (player.TotalHealth <= 0)
        {
            // Set all to 0
            foreach (GameObject hb in healthBars)
            {
                hb.transform.localScale = new Vector3(0, 1, 1);
            }
        }
        else
        {
            // Set all to health percent
            foreach (GameObject hb in healthBars)
            {
                // Every bar is scaled on x to the health fraction, e.g. 30 of 100 gives 0.3; the
                // checks below leave at most one bar shown.
                hb.transform.localScale = new Vector3(player.health / player.TotalHealth, 1, 1);
            }
        }

        // Bands: 0.8 and up shows green, above 0.2 yellow, and 0.2 or below a blinking red, so
        // exactly 0.2 already blinks.
        if (healthPerc >= 0.8f)
        {
            healthBars[(int)HealthBars.GREEN].SetActive(true);
            healthBars[(int)HealthBars.RED].SetActive(false);
            healthBars[(int)HealthBars.YELLOW].SetActive(false);
        }
        else if (healthPerc > .2f)
        {
            healthBars[(int)HealthBars.GREEN].SetActive(false);
            healthBars[(int)HealthBars.RED].SetActive(false);
            healthBars[(int)HealthBars.YELLOW].SetActive(true);
        }
        else
        {
            blinkRate += Time.deltaTime;
            healthBars[(int)HealthBars.GREEN].SetActive(false);
            if (blinkRate > 0.5f)
            {
                healthBars[(int)HealthBars.RED].SetActive(!healthBars[(int)HealthBars.RED].activeSelf);
                blinkRate = 0;
            }
            healthBars[(int)HealthBars.YELLOW].SetActive(false);
        }
    }

    /// <summary>
    /// Bombs are off only when CachedSelectedHeli is LITTLEBIRD.
    /// </summary>
    public bool AreBombsEnabled()
    {
        if (Constant.CachedSelectedHeli == StoreUIManager.StoreHeliType.LITTLEBIRD)
        {
            Debug.Log("Bombs not allowed");
            return false;
        }
        return true;
    }

    public void updateSheildCount() {
        sheildCount.text = Constant.SHEILD_INVETORY_COUNT.ToString();
    }

    private void onSheildPressed()
    {

        updateSheildCount();
    }

    public void onBombPressed() {

        // During the tutorial the button works only on the USE_BOMB step, and a tutorial bomb is
        // neither recorded as consumed nor unlocks the achievement.
        if (Constant.IS_TUTORIAL_ACTIVE && tutorialHandler.getCurrentTutorialStep() != GameData.TutorialStep.USE_BOMB)
            return;

        if (Player.getBombCount() > 0)
        {
            if(Constant.IS_TUTORIAL_ACTIVE)
                tutorialHandler.BombButtonPressed();
            else
            {
                PreferenceManager.SetWeaponConsumed(Constant.Player_Secondary_Weapon_Type.Bomb, 1);
                AchievementController.UnlockAchievement(PlayServicesManager.ACHIEVEMENT_BOUGHT_ALL_BOMBS);
            }
            // The bomb takes its rotation from entry 2 of the camera's AmosArray.
            Player.fireBomb(UnityEngine.Object.FindObjectOfType<NewCameraController>().AmosArray[2].rotation);
            updateBombText();
        }
    }

    public void updateBombText(){
        bombCount.text = Player.getBombCount().ToString();
    }
    public void updateCoinBombText(){
        coinBombCount.text = PreferenceManager.GetWeaponBought(Constant.Player_Secondary_Weapon_Type.CoinBomb) + string.Empty; 
    }

    public void PickUpShield() {
        animateZoomGameObject(SheildUI);

        // A pickup adds one bought shield, then the label shows the stored total.
        PreferenceManager.SetWeaponBought(Constant.Player_Secondary_Weapon_Type.Shield, 1);            
        sheildCount.text = PreferenceManager.GetWeaponBought(Constant.Player_Secondary_Weapon_Type.Shield) + string.Empty;
    }



    public void PickUpBomb() {

        animateZoomGameObject(BombUI);
        PreferenceManager.SetWeaponBought(Constant.Player_Secondary_Weapon_Type.Bomb, 1);
        bombCount.text = PreferenceManager.GetWeaponBought(Constant.Player_Secondary_Weapon_Type.Bomb) + string.Empty;
    }

	public void PickUpHealth() {
	}

    public void onConvertToCoinsPressed()
    {
        // Same gating as onBombPressed, on the USE_COINBOMB step.
        if (Constant.IS_TUTORIAL_ACTIVE && tutorialHandler.getCurrentTutorialStep() != GameData.TutorialStep.USE_COINBOMB)
            return;

        if (PreferenceManager.GetWeaponBought(Constant.Player_Secondary_Weapon_Type.CoinBomb) > 0)
        {
            if (Constant.IS_TUTORIAL_ACTIVE)
                tutorialHandler.coinBombButtonPressed();
            else
            {
                PreferenceManager.SetWeaponConsumed(Constant.Player_Secondary_Weapon_Type.CoinBomb, 1);
                AchievementController.UnlockAchievement(PlayServicesManager.ACHIEVEMENT_BOUGHT_ALL_BOMBS);
            }
            // The bullets are gathered once, at the moment of the press; ones spawned later stay
            // bullets.
            StartCoroutine(convertBulletsToCoins(FindObjectsOfType<PlayerBullet>()));
            updateCoinBombText();            
        }
    }

    IEnumerator convertBulletsToCoins(PlayerBullet[] bullets) {
        for (int i = 0; i < bullets.Length; i++) {
            // Only active, convertible bullets that aren't the player's own become coins.
            if (bullets[i].isPlayerBullet || !bullets[i].gameObject.activeSelf || !bullets[i].canConvertToCoin)
                continue;

            bullets [i].isCoin = true;
            bullets [i].coinValue = 1;
            var bltSpr = bullets [i].GetComponent<tk2dSprite>();
            bltSpr.SetSprite ("coin");
            bltSpr.color = Color.white;

            // Stopping the bullet's own coroutines first leaves the follow started next as the one
            // running on it.
            bullets [i].StopAllCoroutines ();
            bullets [i].startFollowShot (player.gameObject, 8, 80 * 45);

            // After indexes 0, 5, 10 and so on the loop waits a frame, spreading the work; skipped
            // bullets still count toward the index.
            if (i % 5 == 0)
                yield return null;
        }
    }

    public void animateZoomGameObject(GameObject go){
        iTween.PunchScale(go, new Vector3(1.3f, 1.3f, 1f), 1f);
    }

	void OnDeath(HealthController h)
	{
		// A player death ends the mission as a loss.
		StartCoroutine (showFailAfterDelay (false));
	}

	IEnumerator showFailAfterDelay(bool isWon)
	{
		// Only the first death that ends the mission shows the end screen.
		if (isEndShown)
			yield break;
		isEndShown = true;
		// After the 3 s wait the game is paused and the radar hidden before the screen opens with
		// rewards computed for the win or loss.
		yield return new WaitForSeconds (3f);
		Constant.pauseGame ();

		GameObject.FindObjectOfType<Copter3DHUDHandler>().radar.gameObject.SetActive(false);
		_UIManager.GotoFailComplete(
			AssemblyCSharp.RewardSystem.GetInstance().GetMissionScore(isWon), 
			AssemblyCSharp.RewardSystem.GetInstance().GetDestructionScore(), 
			0,
			0, 
			AssemblyCSharp.RewardSystem.GetInstance().GetXPReward(isWon),
			AssemblyCSharp.RewardSystem.GetInstance().GetGoldReward(isWon),
			AssemblyCSharp.RewardSystem.GetInstance().GetCashReward(isWon),
            isWon ? FailCompleteUIManager.WinFailContext.Won : FailCompleteUIManager.WinFailContext.Lose);
	}


	void OnEnemyDeath(HealthController h)
	{
		// Each kill raises the kill count, logs a design event with the level and kill number, and
		// adds the enemy's cash and gold values.
		AssemblyCSharp.Scorecard.GetInstance().EnemiesKilled++;
		GAEventLogger.LogDesignEvent(string.Format("Mission{0}:EnemyKilled{1}",Constant.CURRENT_LVL,AssemblyCSharp.Scorecard.GetInstance().EnemiesKilled));
		print(AssemblyCSharp.Scorecard.GetInstance().EnemiesKilled+"/"+AssemblyCSharp.Scorecard.GetInstance().TotalEnemies);
		AssemblyCSharp.Scorecard.GetInstance().AddScore(h.killCashValue);
		AssemblyCSharp.Scorecard.GetInstance().AddGold(h.killGoldValue);

		// Using >= means any extra death callbacks after the last enemy ask for the win screen
		// again; showFailAfterDelay shows it once.
		if(AssemblyCSharp.Scorecard.GetInstance().EnemiesKilled >= AssemblyCSharp.Scorecard.GetInstance().TotalEnemies)
		{
			StartCoroutine (showFailAfterDelay (true));
		}
	}
}
