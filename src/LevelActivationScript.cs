/*
 * Sets up the play scene for the current mission. It logs analytics events, turns on multi-touch
 * and spawns the chosen helicopter under PlayerHeliParent. After one fixed update it copies the
 * sea and boss flags into Constant. If the gameplay tutorial is done, it activates the parallax
 * level at the mission's in-scene index, plus either that level's spawner and turret or its boss
 * manager. The pause helpers and GetCurrentSpawner index the arrays by CurrentLevel, which stays 0
 * when that branch is skipped.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class LevelActivationScript : MonoBehaviour {

	public ParallaxControllerRotating[] Levels;
	public EnemySpawnHandler[] Spawners;
	public GameObject[] Turrets;
	public GameObject[] BossLevelManagers;
	public bool IsBossLevel;
	//to be used in sea level;
	public float Altitude;
	public bool IsSeaLevel;
	public BossTankManager _BossTankManager;

	//Code For Dynamic Heli
	private tk2dUIManager Tk2dManager;
	public GameObject[] Helis;
	public GameObject PlayerHeliParent;
    public GamePlayTutorialManager TutorialManager;

	/// <summary>
	/// Index into Levels, Spawners, Turrets and BossLevelManagers, so every array used for the
	/// scene must be longer than the largest mapped index.
	/// </summary>
	public int CurrentLevel
	{
		get;
		set;
	}
    FireCannonsOnButtonPress RocketButtonDummy;
    bool HasBeenThroughGamePlayTutorial = true;
	// Use this for initialization
	
	IEnumerator Start()
    {
        GAEventLogger.AppendAndLogEvent(ref GAEventLogger.TutorialFlow, "PlayArea", "Splash");
        GAEventLogger.AppendAndLogEvent(ref GAEventLogger.MainGameFlow, "PlayArea");
        GAEventLogger.LogDesignEvent(string.Format("Mission{0}", Constant.CURRENT_LVL));
		// Code For Dynamic Heli
		Tk2dManager = FindObjectOfType<tk2dUIManager>();
		Tk2dManager.UseMultiTouch = true;
		
		StoreUIManager.StoreHeliType heliType = Constant.CachedSelectedHeli;
		// The heli type's enum value is the index into Helis, so the array order must follow the
		// enum.
		GameObject heli = (GameObject)Instantiate(Helis[(int)heliType]);
		heli.transform.parent = PlayerHeliParent.transform;
		heli.transform.localPosition = Vector3.zero;
		yield return new WaitForFixedUpdate();
        HasBeenThroughGamePlayTutorial = Constant.CachedHasBeenThroughGameplayTutorial;
        Constant.IsSeaLevel = IsSeaLevel;
        Constant.IS_BOSS_LEVEL = IsBossLevel;
		
        if (HasBeenThroughGamePlayTutorial)
        {
            // Levelmapping gives both the index within this scene and the scene name used to build
            // the resource path below.
            CurrentLevel = Constant.Levelmapping[Constant.CURRENT_LVL].LevelInScene;
            string SceneName = Constant.Levelmapping[Constant.CURRENT_LVL].SceneName;
			
            Levels[CurrentLevel].gameObject.SetActive(true);

            if (!IsBossLevel)
            {
                // Only the air enemy list is copied, taken from a resource named after the scene
                // and the one-based level; index 2 loads the scene name plus "-Lvl3". If the
                // resource is missing, this line throws.
                Spawners[CurrentLevel].level.airEnemies = Resources.Load<GameObject>(SceneName + "-Lvl" + (CurrentLevel + 1)).GetComponent<EnemySpawnHandler>().level.airEnemies;
                Spawners[CurrentLevel].gameObject.SetActive(true);
                Turrets[CurrentLevel].SetActive(true);
            }
            else
            {
                Constant.IS_BOSS_LEVEL = true;
                BossLevelManagers[CurrentLevel].SetActive(true);
                if (_BossTankManager != null)
                {
                    _BossTankManager.SetupTank(Constant.CURRENT_LVL);
                }
            }
        }
	}



	// Update is called once per frame
	void Update () {
	  
	}

	public void PauseParallax()
	{
		Levels[CurrentLevel].PauseParallax();
	}

	public void PauseSpawning()
	{
		// Start never activates a spawner on boss levels, so pausing is skipped there.
		if (!IsBossLevel)
		{
			Spawners[CurrentLevel].pauseSpawning = true;
		}
	}

	public void UnPauseSpawning()
	{
		if (!IsBossLevel)
		{
			Spawners[CurrentLevel].pauseSpawning = false;
		}
	}
	
	public EnemySpawnHandler GetCurrentSpawner()
	{
		return Spawners[CurrentLevel];
	}
}
