/*
 * Runs a level's enemy waves from a tab-separated text resource. Start resets the shared kill and
 * score counters and starts loadLevelFromFile. That coroutine turns each line into EnemyDefinition
 * entries on three queues (air, ground, sea) and runs startSpawining for them. It then waits until
 * the queues are empty, every group coroutine has finished and neither pause flag is set.
 * spawnGroup creates a group's units at the spawner's position and enables each unit's movement
 * script. After the last line the boss is created or shown and started while parallax and
 * environment creation stop; bossDestroyed removes the boss and starts the loader again on
 * CURRENT_LVL_SURVIVAL.
 */
using UnityEngine;
using System.Collections;

using System;
using System.Collections.Generic;


public class EnemyContaierHandler : MonoBehaviour {
	
	public GameObject EnemyPrefab;
	public int bonusCountToSpawnMiniBoss;
	private int bonusCount;
	public GameObject MiniBoss;
	public bool isSpawnMiniBoss;
	public int levelToSpawnMiniBoss;
	public float startDelay = 4;
	public float animationSpeed = 1f;
	public float enemyFirstMoveSpeed = 1f;
	public GameObject combiner;
	public GameObject deformer;
	public float groupInternalDelta = .2f;
	public float groupExternalDelta = 1f;
	public float waveDelta=1f;
	public float suiciderStartSpeed=6f;

	public List<EnemyScript> airEnemyPrefabs = new List<EnemyScript> ();
	public List<EnemyScript> groundEnemyPrefabs = new List<EnemyScript> ();
	public List<EnemyScript> seaEnemyPrefabs = new List<EnemyScript> ();
	
	public Queue<EnemyDefinition> airEnemies;
	public Queue<EnemyDefinition> groundEnemies;
	public Queue<EnemyDefinition> seaEnemies;
	public GameObject animationSources;
	public GameObject Boss;
	public GameObject BossPrefab;
	public EnvironmentControllerScript EnvironmentScript;
	public ParallaxHandler ParallaxScript;
	
	/// <summary>
	/// Either flag holds loadLevelFromFile's wave loop. pauseSpawning is raised for each wave and
	/// lowered by startSpawining, and bossDestroyed lowers both.
	/// </summary>
	public bool pauseSpawning = false;
	public bool forcePause = false;
	public int EnemyTypeSpeedUpParallex;
	
	private Vector3 orignalPostion;

	public bool canHaveOtherEpisodeBosses;
	public GameObject [] bosses;

    /// <summary>
    /// When set, the loader waits 7 seconds after stopping environment spawning before the boss
    /// appears.
    /// </summary>
    public bool shouldWaitAfterStoppingEnvSpawn = true;

    public int playerHealth=0;
    public int enemyDeathStreek=0;

    public TutorialHandler tutorialHandler;

	// The group coroutines still spawning their units.
	private int groupsSpawning;

	// The moves a level-file cell names after "->", and the movement script each one enables on the
	// unit (its prefab carries the script, disabled); "none" leaves the unit where it is placed.
	private static readonly Dictionary<string, Type> moveScripts = new Dictionary<string, Type> {
		{ "straight", typeof(SimpleMovementScript) }, { "circular", typeof(CircularMovementScript) },
		{ "follow", typeof(FollowMovementScript) }, { "wave", typeof(WaveMovementScript) },
		{ "waypoints", typeof(WaypointScript) }, { "none", null }
	};
	
	/// <summary>
	/// Resets the score counters kept in Constant for a new run, then starts the loader. It plays
	/// the current level once PreferenceManager reports the tutorial as played, and otherwise plays
	/// level 0 of the episode with the tutorial flag set.
	/// </summary>
	void Start () {
		
		Constant.EnemyDeathCount=0;
		Constant.BossKilledCount=0;
		Constant.enemySurvivalScore=0f;
		Constant.bossSurvivalScore=0f;
		Constant.BossHealth=0f;
		BossPrefab = Boss;
		orignalPostion=transform.position;
		
		airEnemies= new Queue<EnemyDefinition>();
		groundEnemies = new Queue<EnemyDefinition>();
		seaEnemies= new Queue<EnemyDefinition>();
		
		// for endless game there are no envirements
		if (Constant.isSurvival) {
			
			// Survival in episodes 1 and 2 runs without scenery, so the later null checks skip
			// environment and parallax calls and startSpawining spawns ground units itself.
			if (Constant.CURRENT_EP == 1 || Constant.CURRENT_EP == 2) {
				EnvironmentScript = null;
				ParallaxScript = null;
			}
		}


        if (PreferenceManager.getHasTutorialPlayed())
        {
            Constant.IS_CURRENTLY_PLAYING_TUTORIAL = false;
            StartCoroutine(loadLevelFromFile(Constant.CURRENT_EP, Constant.CURRENT_LVL));
        }
        else {
            Constant.IS_CURRENTLY_PLAYING_TUTORIAL = true;
            StartCoroutine(loadLevelFromFile(Constant.CURRENT_EP, 0));
        }
	}
	
	/// <summary>
	/// Counts the kill, removes every object tagged Boss, starts the loader on CURRENT_LVL_SURVIVAL
	/// and restarts environment spawning, with extra steps in episodes 3 and 4. Clearing both pause
	/// flags lets the new loader's waves run even if forcePause was left set.
	/// </summary>
	public void bossDestroyed(){
		
		print ("************ BossDestroyed ********************");
		Constant.BossKilledCount++;
		GameObject [] bossObjects = GameObject.FindGameObjectsWithTag("Boss");
		for(int i=0;i<bossObjects.Length;i++){
			// SetActive(false) takes the boss out of play at once, since Destroy completes only
			// later in the frame.
			bossObjects[i].gameObject.SetActive(false);
			Destroy(bossObjects[i].gameObject);
		}

		StartCoroutine(loadLevelFromFile (Constant.CURRENT_EP, Constant.CURRENT_LVL_SURVIVAL));

		if (EnvironmentScript != null) {
			EnvironmentScript.startEnvironmentCreation ();
			EnvironmentScript.startEnviromentSpwaining ();
			if (Constant.CURRENT_EP == 3){
                Debug.Log("&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&");
				EnvironmentScript.EnviromentSpawnEp3();
            }
		}
		if (Constant.CURRENT_EP == 4) {
			Debug.Log("EP-4");
			GameObject.Find ("AsteroidController").GetComponent<AsteroidHandler3D> ().resetAsteroids ();
		}
		pauseSpawning = false;
		forcePause = false;
	}
	
	/// <summary>
	/// Loads the TextAsset named from episode and level (episode 2, level 3 gives the Resources
	/// path E2L3) and plays it line by line as waves. The resource must exist, since txt.text is
	/// read without a check.
	/// </summary>
	private IEnumerator loadLevelFromFile(int episode, int level){

		// The first wave waits startDelay seconds, plus 7 more while the tutorial is active.
		yield return new WaitForSeconds (startDelay);
		
		yield return null;
        if (Constant.IS_TUTORIAL_ACTIVE)
        {
            yield return new WaitForSeconds(7);
        }

		TextAsset txt= (TextAsset)Resources.Load("E"+episode+"L"+level,typeof(TextAsset));
		Debug.Log("E"+episode+"L"+level);
		string content= txt.text;
		
		bonusCount = 0;
		
		// Each line is one wave. Its tab-separated columns 0 to 3 are air cells, 4 to 7 ground and
		// 8 onward sea, so a cell in column 5 is queued as ground. Empty cells are skipped but
		// still count as columns.
		string[] lines= content.Split(new char[]{'\n'});
		for(int i=0;i<lines.Length;i++)
		{
			
			string[] cells= lines[i].Split('\t');
			for(int j=0;j<cells.Length;j++){
				if(cells[j]==string.Empty)
					continue;
				if(j<4){
					loadEnemyFromString(episode, level, cells[j], Constant.EnemyLocation.AIR);
				}
				else if(j<8){
					loadEnemyFromString(episode,level,cells[j],Constant.EnemyLocation.GROUND);
					
				}
				else{
					loadEnemyFromString(episode,level,cells[j],Constant.EnemyLocation.SEA);
					
				}
			}

			
			// Set before starting the spawner so the wait loop below cannot end early while queues
			// are still empty; startSpawining clears it once the wave's groups have all spawned.
			pauseSpawning=true;
			StartCoroutine(startSpawining());
			while(airEnemies.Count>0||groundEnemies.Count>0||seaEnemies.Count>0||pauseSpawning||forcePause)
			{
				yield return null;
			}

			// check boss in the level
			if (Constant.CURRENT_EP == 4)
            {
				// Episode 4 starts its boss after the wave at index lines.Length - 2. A file of 5
				// waves ending in a newline splits into 6 lines, so this is the last wave, i == 4.
				if(i==lines.Length-2)
					startBossDuringLevel();
                    
            }

			// waveDelta separates waves, counted from the moment the previous wave has fully
			// spawned.
			yield return new WaitForSeconds(waveDelta);
		}
		

		if(EnvironmentScript != null){
			EnvironmentScript.stopEnvironmentSpawining();
		}
		
		if (shouldWaitAfterStoppingEnvSpawn) {
			yield return new WaitForSeconds(7f);
		}
		
		if (canHaveOtherEpisodeBosses && !Constant.isSurvival) {
			// The mission's level picks the boss index (the tutorial's level 0 is played in its
			// place), so level 1 uses bosses[0]; it must be at least 1 and within the array.
			GameObject instanceObj = bosses [Constant.CURRENT_LVL - 1];
			Boss = (GameObject)Instantiate(instanceObj);
			Boss.name = instanceObj.name;
			Boss.GetComponent<BaseBossScript>().Root = GameObject.Find("Root").GetComponent<PlayerControlScript>();
			// Boss4 and Boss5 steer by the scene's BossSource object; for Boss5 that object's
			// first child is also moved to a fixed local position.
			if (instanceObj.name.Equals ("Boss4") || instanceObj.name.Equals ("Boss5")) {
				RandomMovement rm = Boss.GetComponent<RandomMovement> ();
				rm.source = GameObject.Find ("BossSource");
				if (instanceObj.name.Equals ("Boss5")) {
					rm.source.transform.GetChild(0).transform.localPosition = new Vector3(210f, 619.9315f, -4f);
				}
				
			} else if (instanceObj.name.Equals ("Boss3")) {
				Boss3RandomMovement rm = Boss.GetComponent<Boss3RandomMovement> ();
				rm.source = GameObject.Find ("BossSource");
				// A prefab cannot hold the scene's spawner, which this boss holds paused.
				Boss.GetComponent<Boss3Script> ().enemySpawner = this;
				Destroy(Boss.transform.FindChild("ripple").gameObject);
			}
		}
		// Survival always spawns a fresh copy of the boss captured in Start, in place of the boss
		// the level would pick above.
		if (Constant.isSurvival) {
			Boss = (GameObject)Instantiate(BossPrefab);
		}
		// Episode 4 bosses were started by startBossDuringLevel inside the wave loop, so only
		// other episodes show and start Boss here.
		if(Constant.CURRENT_EP!=4){
			Boss.SetActive(true);
			startBoss ();
		}
		       
		if (ParallaxScript != null) {
			ParallaxScript.stopParallax ();
		}
		
		if (EnvironmentScript != null) {
			EnvironmentScript.stopEnvironmentCreation ();
		}
		
	}
	
	
	/// <summary>
	/// Shows and starts Boss in the middle of an episode 4 level, and stops parallax and
	/// environment creation just as the loader does after its last wave.
	/// </summary>
	private void startBossDuringLevel(){
		Boss.SetActive(true);
		startBoss ();
		if (ParallaxScript != null) {
			ParallaxScript.stopParallax ();
		}
		
		if (EnvironmentScript != null) {
			EnvironmentScript.stopEnvironmentCreation ();
		}
	}


    /// <summary>
    /// With canHaveOtherEpisodeBosses, starts the first of five boss scripts found on Boss. It
    /// passes 10 as the second argument for BossScript, Boss2Script and Boss3Script, and
    /// CURRENT_LVL for Boss4Script and Boss5Script. Otherwise the episode number picks the script,
    /// and episode 1 also schedules showBossSpawnStep three seconds later.
    /// </summary>
    private void startBoss()
    {
        if (canHaveOtherEpisodeBosses) {
            if (Boss.GetComponent<BossScript>() != null) {
                Boss.GetComponent<BossScript>().startBoss(true, 10, 0);
            }
            else if (Boss.GetComponent<Boss2Script>() != null) {
                Boss.GetComponent<Boss2Script>().startBoss(true, 10, 0);
            }
            else if (Boss.GetComponent<Boss3Script>() != null) {
                Boss.GetComponent<Boss3Script>().startBoss(true, 10, 0);
            }
            else if (Boss.GetComponent<Boss4Script>() != null) {
                Boss.GetComponent<Boss4Script>().startBoss(true, Constant.CURRENT_LVL, 0);
            }
            else if (Boss.GetComponent<Boss5Script>() != null) {
                Boss.GetComponent<Boss5Script>().startBoss(true, Constant.CURRENT_LVL, 0);
            }
        }else{
        switch (Constant.CURRENT_EP)
        {
            case 1:
                Invoke("showBossSpawnStep", 3.0f);
                Boss.GetComponent<BossPyramidScript>().startBoss(true, Constant.CURRENT_LVL, 0);
                break;
            case 2:
                Boss.GetComponent<Boss2Script>().startBoss(true, Constant.CURRENT_LVL, 0);
                break;
            case 3:
                Boss.GetComponent<BossUSScript>().startBoss(true, Constant.CURRENT_LVL, 0);
                break;
            case 4:
                Boss.GetComponent<Boss4Script>().startBoss(true, Constant.CURRENT_LVL, 0);
                break;
            case 5:
                Boss.GetComponent<BossPyramidScript>().startBoss(true, Constant.CURRENT_LVL, 0);
                break;
            // Episodes outside 1 to 5 start no boss.
            default:
                break;
        }
        }
    }

    /// <summary>
    /// Shows the tutorial's boss warning only while the tutorial is active.
    /// </summary>
    void showBossSpawnStep()
    {
        if (Constant.IS_TUTORIAL_ACTIVE) {
            StartCoroutine(tutorialHandler.PerformTutorialStep(GameData.TutorialStep.BOSS_COMING, null, 1f));
        }
    }
	
	/// <summary>
	/// One group of each queue every groupExternalDelta seconds. Ground units are placed on the
	/// scenery's ground points by EnvironmentScript when there is one; otherwise they come in from
	/// the spawner like the air and sea units.
	/// </summary>
	private IEnumerator startSpawining()
	{
		yield return null;
		// Each pass starts at most one group from each queue, so 3 air groups and 1 sea group take
		// three passes, groupExternalDelta seconds apart.
		while(airEnemies.Count>0||groundEnemies.Count>0||seaEnemies.Count>0){
			
			if(airEnemies.Count>0){
				spawnEnemyFromDefinition(airEnemies.Dequeue());
			}
			if(seaEnemies.Count>0){
				spawnEnemyFromDefinition(seaEnemies.Dequeue());
			}
			// While an EnvironmentScript exists, ground groups are not taken here, and both this
			// loop and the loader's wait loop keep running until they leave the queue.
			if(groundEnemies.Count>0 && EnvironmentScript == null){
				spawnEnemyFromDefinition(groundEnemies.Dequeue());
			}
			yield return new WaitForSeconds(groupExternalDelta);
		}
		// Waiting for every spawnGroup keeps the next wave from starting while a group is still
		// releasing units.
		while(groupsSpawning>0){
			yield return null;
		}
		pauseSpawning = false;
	}
	
	private void loadEnemyFromString(int episode,int level, string data, Constant.EnemyLocation location){
		
		// A lone \r is what remains of a Windows line ending in a line's last column.
		if (data == string.Empty || data == "\r")
			return;
		
		print (data);
		// Expected cell shape is "count:[definition]"; the first and last characters of the
		// definition are stripped and the rest is split on "->" into properties and moves: the name
		// of one of this location's enemy prefabs, and one of moveScripts' names.
		string[] parts = data.Split (':');
		// Example: the cell 3:[Scout->wave] gives count 3, definition Scout->wave, the prefab
		// named Scout from this location's list, and WaveMovementScript. A cell without ':' or
		// '->', or with a non-numeric count, throws and ends the loader coroutine.
		int count = int.Parse (parts [0]);
		string definationString = parts [1];
		definationString = definationString.Substring (1, definationString.Length - 2);
		
		String[] remainder = System.Text.RegularExpressions.Regex.Split(definationString, @"->");
		
		string movesPropertyString = remainder[1];
		string enemyPropertriesString = remainder[0];

		// The location picks both the prefab list searched here and the queue the definition
		// joins.
		List<EnemyScript> prefabs = location == Constant.EnemyLocation.AIR ? airEnemyPrefabs : location == Constant.EnemyLocation.GROUND ? groundEnemyPrefabs : seaEnemyPrefabs;
		EnemyDefinition enemy = new EnemyDefinition();
		enemy.count = count;
		enemy.enemy = prefabs.Find(e => e.name == enemyPropertriesString);
		// Units within one group are released groupInternalDelta seconds apart.
		enemy.delayBetweenEachSpawn = groupInternalDelta;
		// An unknown prefab or move name, or a prefab lacking that move's script, logs an error
		// and drops the cell, so the wave plays without it.
		if (enemy.enemy == null || !moveScripts.TryGetValue(movesPropertyString, out enemy.moves) || (enemy.moves != null && enemy.enemy.GetComponent(enemy.moves) == null)) {
			Debug.LogError("E" + episode + "L" + level + ": no " + location + " enemy " + enemyPropertriesString + " that moves " + movesPropertyString);
			return;
		}
		(location == Constant.EnemyLocation.AIR ? airEnemies : location == Constant.EnemyLocation.GROUND ? groundEnemies : seaEnemies).Enqueue(enemy);
	}
	
	public void ActivateMiniBoss(){
		if(MiniBoss != null)
			MiniBoss.SetActive(true);
	}
	
	public void spawnEnemyFromDefinition(EnemyDefinition enemy)
	{
		StartCoroutine(spawnGroup(enemy));
	}
	
	
	/// <summary>
	/// groupsSpawning counts this group until its last unit's delay has passed. Example: count 3
	/// with delay 0.2 spawns units at 0, 0.2 and 0.4 seconds and finishes at 0.6.
	/// </summary>
	private IEnumerator spawnGroup(EnemyDefinition enemy){
		groupsSpawning++;
		for (int i=0;i<enemy.count;i++) {
			// With no parent the local position is the world position, so units appear at the
			// spawner.
			spawnUnit(enemy, null, transform.position);
			yield return new WaitForSeconds(enemy.delayBetweenEachSpawn);
		}
		groupsSpawning--;
	}

	/// <summary>
	/// One unit of the definition, under parent (none: the scene's root) at localPosition, flying
	/// its moves.
	/// </summary>
	public EnemyScript spawnUnit(EnemyDefinition enemy, Transform parent, Vector3 localPosition){
		// Instantiating the component clones the prefab's whole GameObject.
		EnemyScript unit = (EnemyScript)Instantiate(enemy.enemy);
		unit.transform.parent = parent;
		unit.transform.localPosition = localPosition;
		// GetComponent(Type) returns a Component, so the cast to Behaviour is what reaches its
		// enabled flag.
		if (enemy.moves != null)
			((Behaviour)unit.GetComponent(enemy.moves)).enabled = true;
		return unit;
	}
	
}
