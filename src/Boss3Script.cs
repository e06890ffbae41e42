/*
 * Drives a walking boss that shuffles left and right on iTween moves while it switches groups of
 * cannons and claw animations on and off, and on a separate shrinking timer it also fires every
 * weapon at once. One shift moves one leg group first, then the body and the other leg group, and
 * the last of these tweens calls shiftComplete, which runs switchStates after the step's delay.
 * The eight steps therefore form a self-scheduling loop once AnimationEnded starts it. The boss
 * path of startBoss decides which guns exist and how many part reports end the fight, and
 * onDestoryPart counts those reports down to the blast and level completion.
 */
using System.Collections;
using UnityEngine;

public class Boss3Script : BaseBossScript
{
    private const int STOP_FIRE_ALL_COUNT = 4;
    /// <summary>
    /// Longest wait between fire-all volleys, in seconds. setBossDifficulty also uses this value as
    /// the part count for levels 7 to 9.
    /// </summary>
    private const int FIREALLCOUNT_MAX = 12;
    /// <summary>
    /// When the wait drops below this it jumps back to FIREALLCOUNT_MAX, so the waits run 12, 11,
    /// 10, 9, 8, 7 and 6 seconds and then start over at 12.
    /// </summary>
    private const int FIREALLCOUNT_RESET = 6;
    private const int TOTAL_WAYPOINTS = 6;
    private const float RIGHT = 1;
    private const float LEFT = -1;
    /// <summary>
    /// Local x distance that every tween in a shift moves, signed by direction. blastAnimations
    /// also reuses it as a blast offset.
    /// </summary>
    private const float DISTANCE = 50;
    /// <summary>
    /// Duration of each shift tween, so the two chained stages of a shift take about 0.4 seconds
    /// before shiftComplete runs.
    /// </summary>
    private const float ANIM_TIME = 0.2f;
    
    /// <summary>
    /// How long a fire-all volley lasts before Update switches every weapon off again.
    /// </summary>
    private const float FIRE_ALL_OVER_TIME = 5f;
    /// <summary>
    /// True while a fire-all volley is running. Update times the volley while this is true and
    /// counts toward the next volley while it is false.
    /// </summary>
    private bool hasFiredAll;
    /// <summary>
    /// Set by ShiftLeft or ShiftRight before their first tween starts and read by getiTweenHash, so
    /// every tween of one shift moves the same way.
    /// </summary>
    private float direction;

    [SerializeField]
    private GameObject ShiftObjects,LeftLegs,RightLegs;

    [SerializeField]
    private GameObject[] ChildLegs;

    [SerializeField]
    private GameObject[] ChildClaws;

    [SerializeField]
    private Cannon TailGun, HeadGun;

    [SerializeField]
    private Cannon[] BodyGuns, ShoulderGuns;

    private int totalParts;
    /// <summary>
    /// step is the current switchStates step (1 to 8). CURRENT_FIREALLTIME is the wait in seconds
    /// before the next fire-all volley.
    /// </summary>
    private int step=1,CURRENT_FIREALLTIME=FIREALLCOUNT_MAX;

    /// <summary>
    /// Method names that iTween sends to this object when the last tween of a shift finishes.
    /// Renaming shiftComplete would stop the step loop.
    /// </summary>
    private string leftShiftCallback = "shiftComplete";
    private string rightShiftCallback = "shiftComplete";
    /// <summary>
    /// Seconds that shiftComplete waits before the next step. Each switchStates step sets it, and
    /// AnimationEnded uses the starting value of 3 for the first step.
    /// </summary>
    private float delay = 3f;
    public int level=2;
    public bool isBoss = true;
    private float fireAllTimer = 0;
    private float startFireAllTimer = 0;
    /// <summary>
    /// Set by AnimationEnded. Until then Update does nothing, so fire-all volleys begin only after
    /// that call.
    /// </summary>
    private bool hasStarted = false;

    /// <summary>
    /// startBoss sets forcePause on every call, and only onLevelCompleteMiniBoss clears it.
    /// </summary>
    public EnemyContaierHandler enemySpawner;

    private bool once;
    private bool flag;

    /// <summary>
    /// The non-boss path enables weapons, keeps the rigid body awake through wakeRigidBody and
    /// makes the collider hittable. The boss path sets difficulty and subscribes to part reports.
    /// Either way the spawner is held paused.
    /// </summary>
    public void startBoss(bool BossFlag, int BossDifficultyLevel, int UnitDifficultyLevel)
    {     
        if (!BossFlag)
        {
            enableWeapons(UnitDifficultyLevel);        
            StartCoroutine(wakeRigidBody());
            collider.enabled = true;
        }
        else
        {
            setBossDifficulty(BossDifficultyLevel);
            // Both part types report through these events, and each report counts down totalParts.
            // The end of blastAnimations, or OnDestroy, removes both handlers.
            TankPartCollision.onPartDestroyedEvent += onDestoryPart;
            CollisionParentScript.onPartDestroyedEvent += onDestoryPart;
        }
        enemySpawner.forcePause = true;
    }

    void Start()
    {
    }

    void Update()
    {
        if (hasStarted)
        {
            // Volley phase: after FIRE_ALL_OVER_TIME seconds every gun and the claws are switched
            // off, including guns the current switchStates step had turned on. Later steps
            // re-enable only the guns they name.
            if (hasFiredAll)
            {
                fireAllTimer += Time.deltaTime;
                if (fireAllTimer >= FIRE_ALL_OVER_TIME)
                {
                    fireAll(false);
                    fireAllTimer = 0;
                    print("stopping all fire");
                }
            }
            else
            {
                // Waiting phase: startFireAllTimer grows only while no volley runs, so the
                // 5-second volley is not counted as part of the wait.
                startFireAllTimer += Time.deltaTime;
                if (startFireAllTimer >= CURRENT_FIREALLTIME)
                {

                    // Shortens the next wait by one second. A wait that would fall to 5 wraps back
                    // to 12.
                    CURRENT_FIREALLTIME--;
                    startFireAllTimer = 0;
                    if (CURRENT_FIREALLTIME < FIREALLCOUNT_RESET)
                    {
                        CURRENT_FIREALLTIME = FIREALLCOUNT_MAX;
                    }
                    print("firing all");
                    fireAll(true);
                }
            }
        }
    }

    /// <summary>
    /// Sets or clears the claws and all four gun groups together, and records the state in
    /// hasFiredAll for Update.
    /// </summary>
    public void fireAll(bool flag)
    {        
        hasFiredAll = flag;             
        playClawsAnimation(flag);        
        setGunTrigger(TailGun, flag);
        setGunTrigger(HeadGun, flag);        
        setGunTrigger(BodyGuns, flag);
        setGunTrigger(ShoulderGuns, flag);
        
    }

    /// <summary>
    /// Each step sets its guns, starts one shift and sets the pause that follows it. Steps 1–2
    /// shift right, 3–6 shift left and 7–8 shift right, so the boss makes two, four and two shifts
    /// of DISTANCE: a starting x0 goes to x0+100, then x0−100, then back to x0.
    /// </summary>
    void switchStates()
    {     
        switch(step)
        {
            case 1:
                playClawsAnimation(false);           
                playLegsAnimation(false);
                setGunTrigger(TailGun, false);
                ShiftRight();
                delay = 0f;
                break;
            case 2:  
                setGunTrigger(ShoulderGuns, true);
                setGunTrigger(HeadGun, true);
                setGunTrigger(BodyGuns, true);
                ShiftRight();
                delay = 5f;
                break;
            case 3:   
                setGunTrigger(ShoulderGuns, false);
                ShiftLeft();
                delay = 0f;
                break;
            case 4:
                setGunTrigger(HeadGun, false);
                setGunTrigger(BodyGuns, false);
                setGunTrigger(TailGun, true);
                playClawsAnimation(true);  
                ShiftLeft();
                delay = 3.5f;
                break;
            case 5:   
                setGunTrigger(TailGun, false);
                playClawsAnimation(false);
                ShiftLeft();
                delay = 0f;   
                break;
            case 6:
                setGunTrigger(ShoulderGuns, true);
                setGunTrigger(HeadGun, true);             
                ShiftLeft();
                delay = 5f;
                break;
            case 7:               
                ShiftRight();
                delay = 0f;
                break;
            case 8:
                setGunTrigger(ShoulderGuns, false);               
                setGunTrigger(TailGun, true);
                ShiftRight();
                delay = 3f;
                // Setting step to 0 here lets the ++step below wrap the cycle back to step 1.
                step = 0;
                break;
        }
        ++step;
    }    
    #region Difficulty settings
    void enableWeapons(int pLevelNumber)
    {
        switch (pLevelNumber)
        {
            case 1:
            case 2:      
                break;
            case 3:
            case 4:
                break;
            case 5:
            case 6:
                break;
            case 7:
            case 8:
            case 9:
                break;
        }
    }

    /// <summary>
    /// Chooses which guns are switched off and how many part reports end the fight: 6 for levels
    /// 1–3, 8 for levels 4–6, 12 for levels 7–9 and 14 for level 10. Any other level leaves
    /// totalParts at 0, so the first report brings it to −1 and ends the fight.
    /// </summary>
    void setBossDifficulty(int pLevel)
    {
        switch (pLevel)
        {
            case 1:
            case 2:
            case 3:
                customSetActive(ShoulderGuns, false);
                customSetActive(BodyGuns, 2, 8, false);
                totalParts = 6;
                break;
            case 4:
            case 5:
            case 6:
                customSetActive(ShoulderGuns, false);
                customSetActive(BodyGuns, 4, 8, false);
                totalParts = 8;
                break;
            case 7:
            case 8:
            case 9:
                customSetActive(BodyGuns, 6, 8, false);
                totalParts = FIREALLCOUNT_MAX;
                break;
            case 10:
                totalParts = FIREALLCOUNT_MAX+2;
                break;
        }
    }
    #endregion

    /// <summary>
    /// Handles both static part events. Because the events are static, a destroyed part of either
    /// type anywhere counts down totalParts.
    /// </summary>
    void onDestoryPart()
    {
        totalParts--;
        print("parts remaining : " + totalParts);
        // Starts the blast sequence and, 2 seconds later, completes the level as the level's boss
        // (or, as a mini boss, releases the spawner). That is before blastAnimations deactivates
        // this object at about 2.4 seconds.
        if (totalParts <= 0)
        {
            StartCoroutine(blastAnimations());
            Invoke(isBoss ? "onLevelComplete" : "onLevelCompleteMiniBoss", 2f);
        }
    }

    /// <summary>
    /// Lets the spawner run again after a mini boss fight by clearing both pause flags.
    /// </summary>
    void onLevelCompleteMiniBoss()
    {
        enemySpawner.forcePause = false;
        enemySpawner.pauseSpawning = false;
    }

    #region AnimationControl

    /// <summary>
    /// Starts or stops the existing iTween on each child leg through its isRunning flag; no new
    /// tweens are created.
    /// </summary>
    void playLegsAnimation(bool flag)
    {
        foreach(GameObject leg in ChildLegs)
        {
            leg.GetComponent<iTween>().isRunning = flag;
        }
    }

    /// <summary>
    /// Rewinding before stopping leaves each claw on its first frame instead of frozen part-way
    /// through.
    /// </summary>
    void playClawsAnimation(bool flag)
    {
        foreach (GameObject claw in ChildClaws)
        {
            if (flag)
            {
                claw.animation.Play();
            }
            else
            {
                claw.animation.Rewind();
                claw.animation.Stop();
            }
        }
    }

    /// <summary>
    /// Starts the step loop: it turns the tail gun on, schedules the first switchStates after delay
    /// and enables the fire-all timers in Update. Each call schedules another switchStates, so a
    /// second call would run a second loop.
    /// </summary>
    public void AnimationEnded()
    {
        setGunTrigger(TailGun,true);
        Invoke("switchStates", delay);
        hasStarted = true;
    }
    /// <summary>
    /// Oncomplete target of the last tween in a shift. It closes the loop by scheduling the next
    /// step.
    /// </summary>
    void shiftComplete()
    {
        Invoke("switchStates", delay); 
    }

    /// <summary>
    /// A left shift moves the right legs first. Their tween calls onLeftShift, which then moves the
    /// body and the left legs.
    /// </summary>
    void ShiftLeft()
    {
        direction = LEFT;       
        iTween.MoveTo(RightLegs,getiTweenHash("onLeftShift", ANIM_TIME, RightLegs.transform.localPosition));
    }

    /// <summary>
    /// A right shift moves the left legs first. Their tween calls onRightShift for the body and the
    /// right legs.
    /// </summary>
    void ShiftRight()
    {
        direction = RIGHT;
        iTween.MoveTo(LeftLegs, getiTweenHash("onRightShift", ANIM_TIME, LeftLegs.transform.localPosition));
    }

    void shiftLeftComplete()
    {
    }
    void shiftRightComplete()
    {
    }

    /// <summary>
    /// Builds iTween arguments for a local move along x by DISTANCE in the current direction. For
    /// example, localPosition x 10 gives a target of 60 with direction RIGHT and −40 with LEFT.
    /// Start and complete messages both go to this boss object.
    /// </summary>
    Hashtable getiTweenHash(string targetFunction, float time, Vector3 posVect)
    {
        Vector3 vect = new Vector3(posVect.x + DISTANCE * direction,posVect.y, posVect.z);
        Hashtable ht = new Hashtable();
        ht.Add("position", vect);
        ht.Add("time", time);
        ht.Add("onstarttarget", this.gameObject);
        ht.Add("oncompletetarget", this.gameObject);
        ht.Add("oncomplete", targetFunction);
        ht.Add("islocal", true); 
        return ht;
    }

    /// <summary>
    /// Second stage of a right shift. Only the right legs' tween names a callback, so each shift
    /// calls shiftComplete once.
    /// </summary>
    public void onRightShift()
    {       
        iTween.MoveTo(ShiftObjects, getiTweenHash(string.Empty, ANIM_TIME, ShiftObjects.transform.localPosition));
        iTween.MoveTo(RightLegs, getiTweenHash(rightShiftCallback, ANIM_TIME, RightLegs.transform.localPosition));
    }

    public void onLeftShift()
    {       
        iTween.MoveTo(ShiftObjects, getiTweenHash(string.Empty, ANIM_TIME, ShiftObjects.transform.localPosition));
        iTween.MoveTo(LeftLegs, getiTweenHash(leftShiftCallback, ANIM_TIME, LeftLegs.transform.localPosition));
    }
    #endregion

    /// <summary>
    /// Removing handlers that blastAnimations already removed does no harm, because removing a
    /// delegate that is not present does nothing.
    /// </summary>
    void OnDestroy()
    {
        TankPartCollision.onPartDestroyedEvent -= onDestoryPart;
        CollisionParentScript.onPartDestroyedEvent -= onDestoryPart;
    }

    /// <summary>
    /// Plays four blasts around the boss, spaced 0.2, 0.2, 0.1 and 0.1 seconds apart. After 1.8
    /// more seconds it drops the handlers and deactivates the object.
    /// </summary>
    IEnumerator blastAnimations()
    {
        yield return new WaitForSeconds(ANIM_TIME);
        blastOffset = new Vector3(60, DISTANCE, 0);
        playBlast();
        yield return new WaitForSeconds(ANIM_TIME);
        blastOffset = new Vector3(-70, 40, 0);
        playBlast();
        yield return new WaitForSeconds(0.1f);
        blastOffset = new Vector3(-40, -60, 0);
        playBlast();
        yield return new WaitForSeconds(0.1f);
        blastOffset = new Vector3(DISTANCE, -70, 0);
        playBlast();
        yield return new WaitForSeconds(1.8f);
        TankPartCollision.onPartDestroyedEvent -= onDestoryPart;
        CollisionParentScript.onPartDestroyedEvent -= onDestoryPart;
        this.gameObject.SetActive(false);
    }
}
