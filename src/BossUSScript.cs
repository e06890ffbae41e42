/*
 * Runs a multi-part boss: once started it shakes the camera and, after a seven-second delay,
 * enables cannons and part colliders chosen by difficulty level. Each destroyed part raises a
 * static event that counts down BossGunCount. At zero the boss plays an explosion sound, a timed
 * run of blasts and a fade-out; otherwise a second row of side cannons may be brought in.
 */
using UnityEngine;
using System.Collections;

public class BossUSScript : BaseBossScript
{
    public Cannon[] Center;
    public Cannon[] Left;
    public Cannon[] Right;
    public Cannon[] Sides;
    public Collider[] colliders;
    public bool isBoss;
    private int difficultyLevel = 1;
	void Start () {
	
	}
	
	/// <summary>
	/// Does nothing unless BossFlag is set, and UnitDifficultyLevel is not read. The stored
	/// difficultyLevel, not the pLevel argument, decides what the delayed setup enables.
	/// </summary>
	public void startBoss( bool BossFlag, int BossDifficultyLevel, int UnitDifficultyLevel)
	{
		if (!BossFlag) { 
			return;
		}
		iTween.ShakePosition(GameObject.Find ("tk2dCamera"), 
		                     new Vector3 (2.0f, 2.0f, 0.0f), 
		                     6.0f);
        difficultyLevel = BossDifficultyLevel;
		StartCoroutine( setBossDifficulty (BossDifficultyLevel, 7f));
		// This is removed both after the death sequence and in OnDestroy, so the static event
		// stops calling into this boss once it is gone.
		Boss5PartCollosion.onPartDestroyedEvent += onDestoryPart;
        StartCoroutine(wakeRigidBody());
	}

    /// <summary>
    /// Wakes the rigidbody at the end of every frame so it never sleeps; the loop ends only when
    /// the coroutine stops, as when the object is deactivated.
    /// </summary>
    IEnumerator wakeRigidBody()
    {
        while (true)
        {
            yield return new WaitForEndOfFrame();
            gameObject.rigidbody.WakeUp();
        }
    }

	IEnumerator setBossDifficulty(int pLevel, float delay)
	{
		yield return new WaitForSeconds (delay);
        // BossGunCount is how many parts must fall before the boss dies. Levels 1 to 3 use three
        // parts: both center cannons and the first left and right cannons, whose rateOfFire values
        // are halved and whose starts are a quarter second apart.
        if (difficultyLevel <= 3)
        {
            BossGunCount = 3;
            for (int i = 0; i < 3; i++) {
                colliders [i].enabled = true;
            }
            Center[0].gameObject.SetActive(true);
            Center[1].gameObject.SetActive(true);
            Left[0].rateOfFire /= 2;
            Right[0].rateOfFire /= 2;
            Left[0].startDelay = 1f;
            Right[0].startDelay = 1.25f;
            Left[0].gameObject.SetActive(true);
            Right[0].gameObject.SetActive(true);
        }
        else if (difficultyLevel <= 5)
        {
            BossGunCount = 5;
            for(int i =0 ; i < 5 ; i++){
                colliders[i].enabled = true;
            }
            Center[0].gameObject.SetActive(true);
            Center[1].gameObject.SetActive(true);
            Sides[0].gameObject.SetActive(true);
            Sides[1].gameObject.SetActive(true);
            Left[0].gameObject.SetActive(true);
            Right[0].gameObject.SetActive(true);
        }
        else
        {
            // Seven parts are counted but only five colliders are enabled. Parts 5 and 6 are added
            // below from level 9, or by checkAfterDelay once a front side cannon falls.
            BossGunCount = 7;
            for (int i = 0; i < 5; i++)
            {
                colliders[i].enabled = true;
            }
            Center[0].gameObject.SetActive(true);
            Center[1].gameObject.SetActive(true);
            Sides[0].gameObject.SetActive(true);
            Sides[1].gameObject.SetActive(true);
            Left[0].gameObject.SetActive(true);
            Right[0].gameObject.SetActive(true);
        }


        if (difficultyLevel >= 9)
        {
            Left[1].gameObject.SetActive(true);
            Left[2].gameObject.SetActive(true);
            colliders[5].enabled = true;
            Right[1].gameObject.SetActive(true);
            Right[2].gameObject.SetActive(true);
            colliders[6].enabled = true;
        }

    }
	
	IEnumerator bossBehaviour()
	{
		RandomMovement mov = gameObject.GetComponent<RandomMovement> ();
		Destroy (mov);
		iTween.Stop (gameObject);
		iTween.ShakePosition(GameObject.Find ("tk2dCamera"), 
		                     new Vector3 (2.0f, 2.0f, 0.0f), 
		                     9.0f);
		yield return new WaitForSeconds (3f);
	}

	/// <summary>
	/// Returns false and does nothing for a null cannon; otherwise it switches the trigger and
	/// returns true.
	/// </summary>
	private bool  triggerStatus(Cannon gun, bool status)
	{
		if (gun != null) {
			if(status){
				gun.triggerOn();
			}else{
				gun.triggerOff();
			}
            return true;
		}
        return false;
	}
	
	public void setColliders(Cannon [] mGun){
		 foreach (Cannon c in mGun) {
			if(c.gameObject.activeSelf && c.collider != null){
				c.collider.enabled = true;
			}
		}
	}
	
	public void setRateOfFires(Cannon [] mGun, float rate)
	{
		foreach (Cannon c in mGun) {
			if(c.gameObject.activeSelf)
				c.rateOfFire = rate;
		}
	}

	/// <summary>
	/// Called once per destroyed part. At zero, onLevelComplete is invoked by name two seconds
	/// later, and the blast sequence runs three seconds before the boss is deactivated.
	/// </summary>
	public void onDestoryPart()
	{
		BossGunCount--;
		if(BossGunCount <= 0){ // boss is dead
			Constant.getSoundManager().playSound(Constant.Sounds.BOSSEXPLODE);
            StartCoroutine(blastAnimations());
			print ("************ LEVEL COMPLETE ********************");
            Invoke("onLevelComplete", 2);
		}else{
            StartCoroutine(checkAfterDelay());
		}
	}

    IEnumerator checkAfterDelay()
    {
        yield return new WaitForSeconds(1f);
        // Only levels 6 to 8 add the second row here. Unity's null check is also true for a
        // destroyed Left[0], so Left[1], Left[2] and collider 5 appear once the front left cannon
        // is gone and Left[1] remains. The right side mirrors this with collider 6.
        if (difficultyLevel > 5 && difficultyLevel < 9)
        {
            if (Left[0] == null && Left[1] != null)
            {
                Left[1].gameObject.SetActive(true);
                Left[2].gameObject.SetActive(true);
                colliders[5].enabled = true;
            }
            if (Right[0] == null && Right[1] != null)
            {
                Right[1].gameObject.SetActive(true);
                Right[2].gameObject.SetActive(true);
                colliders[6].enabled = true;
            }
        }
    }

    IEnumerator blastAnimations() {
        // Disabling the boss's own collider first keeps it from being hit during the death
        // sequence.
        collider.enabled = false;
        yield return new WaitForSeconds(0.2f);
        // Each blastOffset is set just before playBlast. Eight blasts spread over 1.2 seconds,
        // then 1.8 seconds pass for the fade-out started at the second blast.
        blastOffset = new Vector3(60f, 50f, 0f);
        playBlast(true);
        yield return new WaitForSeconds(0.2f);
        blastOffset = new Vector3(-70, 40, 0);
        playBlast(true);
        GetComponent<FadeOutAllSprites>().enabled = true;
        yield return new WaitForSeconds(0.1f);
        blastOffset = new Vector3(-40, -60, 0);
        playBlast(true);
        yield return new WaitForSeconds(0.1f);
        blastOffset = new Vector3(50, -70, 0);
        playBlast(true);

        yield return new WaitForSeconds(0.2f);
        blastOffset = new Vector3(90f, 50f, 0f);
        playBlast(true);
        yield return new WaitForSeconds(0.2f);
        blastOffset = new Vector3(-70, 40, 0);
        playBlast(true);
        yield return new WaitForSeconds(0.1f);
        blastOffset = new Vector3(-40, -90, 0);
        playBlast(true);
        yield return new WaitForSeconds(0.1f);
        blastOffset = new Vector3(80, -80, 0);
        playBlast(true);
        yield return new WaitForSeconds(1.8f);
        Boss5PartCollosion.onPartDestroyedEvent -= onDestoryPart;
        gameObject.SetActive(false);
        
    }

	void OnDestroy () {
		Boss5PartCollosion.onPartDestroyedEvent -= onDestoryPart;
	}
}
