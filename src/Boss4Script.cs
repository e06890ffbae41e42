/*
 * Runs a boss whose cannons switch on in tiers by difficulty and whose fight ends when enough
 * parts are destroyed. The boss path of startBoss sets BossGunCount to 17 at once. Three seconds
 * later it arms cannon groups and may add 4 to the count. Every TankPartCollision report counts
 * the total down. At a level-dependent count the center gun becomes hittable and its cannons fire,
 * and at zero the blast sequence and onLevelComplete follow.
 */
using UnityEngine;
using System.Collections;


public class Boss4Script : BaseBossScript{
   
    public bool isBoss = false;

    [SerializeField]
    private Cannon[] lvl1Cannons;

    [SerializeField]
    private Cannon[] lvl2Cannons;

    [SerializeField]
    private Cannon[] towerCannons;

    [SerializeField]
    private Cannon[] centerCannons;

    private int difficultyLevel = 1;

    [SerializeField]
    private GameObject centerGun;

	void Start () {		
	}

    public void startBoss(bool BossFlag, int BossDifficultyLevel, int UnitDifficultyLevel)
    {        
        if (!BossFlag)
        {          
        }
        else
        {
            StartCoroutine(setBossDifficulty(BossDifficultyLevel, 3f));
            difficultyLevel = BossDifficultyLevel;            
            BossGunCount = 17;
            TankPartCollision.onPartDestroyedEvent += onDestoryPart;
        }     
    }

    /// <summary>
    /// Wakes the rigid body at the end of every frame for as long as the coroutine runs.
    /// </summary>
    IEnumerator wakeRigidBody()
    {
        while (true)
        {
            yield return new WaitForEndOfFrame();
            gameObject.rigidbody.WakeUp();
        }
    }

    #region Boss difficulties
    /// <summary>
    /// Levels 1–4 fire the lvl1 and tower cannons, make the lvl1 and lvl2 cannons hittable and
    /// raise the count to 21. Levels 5–7 fire both lvl groups at rate 0.2 and keep 17. Levels 8–10
    /// fire all three groups and raise the count to 21. Parts destroyed during the 3-second wait
    /// count down from 17 before the extra 4 are added.
    /// </summary>
    IEnumerator setBossDifficulty(int pLevel,float delay)
    {      
        yield return new WaitForSeconds(delay);
        switch (pLevel)
        {
            case 1:
            case 2:
            case 3:
            case 4:
                setGunTrigger(lvl1Cannons, true);
                setColliders(lvl1Cannons);
                setGunTrigger(towerCannons, true);
                setColliders(lvl2Cannons);
                BossGunCount += 4;
                break;
            case 5:
            case 6:
            case 7:
                setGunTrigger(lvl1Cannons, true);
                setColliders(lvl1Cannons);
                setRateOfFires(lvl1Cannons,.2f);
                setGunTrigger(lvl2Cannons, true);
                setColliders(lvl2Cannons);                
                setRateOfFires(lvl2Cannons,.2f);
                break;
            case 8:
            case 9:
            case 10:
                setGunTrigger(lvl1Cannons, true);
                setColliders(lvl1Cannons);
                setRateOfFires(lvl1Cannons, .3f);
                setGunTrigger(lvl2Cannons, true);
                setColliders(lvl2Cannons);
                setRateOfFires(lvl2Cannons,.3f);                
                setGunTrigger(towerCannons, true);
                setRateOfFires(towerCannons, .8f);
                BossGunCount += 4;
                break;
        }
    }
    /// <summary>
    /// Skips inactive cannons, so only active ones get a hittable collider.
    /// </summary>
    public void setColliders(Cannon[] guns)
    {
        foreach (Cannon cannon in guns)
        {
            if (cannon.gameObject.activeSelf)
            {
                cannon.collider.enabled = true;
            }
        }
    }

    /// <summary>
    /// Like setColliders, this changes only active cannons.
    /// </summary>
    public void setRateOfFires(Cannon[] guns ,float rate)
    {
        foreach (Cannon cannon in guns)
        {
            if (cannon.gameObject.activeSelf)
            {
                cannon.rateOfFire = rate;
            }         
        }   
    }
#endregion

    /// <summary>
    /// The equality tests fire once, as the count passes the threshold. For example, level 9 starts
    /// at 21, so after 16 reports 5 remain and the tower colliders, the center collider and the
    /// center cannons all switch on. Level 6 starts at 17, and only the center opens, when 1 part
    /// is left.
    /// </summary>
    public void onDestoryPart()
    {       
        BossGunCount--;
        if (difficultyLevel < 5)  //Difficulties-Easy
        {
            if (BossGunCount == 5)
            {
                setColliders(towerCannons);
                centerGun.collider.enabled = true;
                setGunTrigger(centerCannons, true);
            }
        }
        else if (difficultyLevel < 8) //Difficulties-Medium
        {
            if (BossGunCount == 1)
            {                
                centerGun.collider.enabled = true;
                setGunTrigger(centerCannons, true);
            }
        }
        else //Difficulties-Hard
        {
            if (BossGunCount == 5)
            {
                setColliders(towerCannons);
                centerGun.collider.enabled = true;
                setGunTrigger(centerCannons, true);
            }
            
        }   
        if (BossGunCount <= 0)
        {
            Constant.getSoundManager().playSound(Constant.Sounds.BOSSEXPLODE);
            StartCoroutine(blastAnimations());
            print ("************ LEVEL COMPLETE ********************");
            Invoke("onLevelComplete", 2f);           
        }
    }
    
    /// <summary>
    /// Plays four blasts over 0.6 seconds. After 1.8 more seconds, which is after the 2-second
    /// onLevelComplete call, it removes the handler and deactivates the object.
    /// </summary>
    IEnumerator blastAnimations()
    {
        yield return new WaitForSeconds(0.2f);
        blastOffset = new Vector3(60, 50, 0);
        playBlast();
        yield return new WaitForSeconds(0.2f);
        blastOffset = new Vector3(-70, 40, 0);
        playBlast();
        yield return new WaitForSeconds(0.1f);
        blastOffset = new Vector3(-40, -60, 0);
        playBlast();
        yield return new WaitForSeconds(0.1f);
        blastOffset = new Vector3(50, -70, 0);
        playBlast();
        yield return new WaitForSeconds(1.8f);
        TankPartCollision.onPartDestroyedEvent -= onDestoryPart;
        this.gameObject.SetActive(false);
    }

    void OnDestroy()
    {
        TankPartCollision.onPartDestroyedEvent -= onDestoryPart;
    }



}
