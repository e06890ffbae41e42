/*
 * Scrolls one environment patch downward every frame. When the patch falls to EXIT_Y, it jumps
 * back to SPAWN_Y and activates a randomly chosen child layout. Each layout's children tagged
 * "SpawnPoint" are gathered once into spawnList and handed to listeners through the static
 * onEnvironmentSpawnedEvent, which the environment controller uses to place enemies. The
 * isStopping and stopSpawning flags are set from outside: the first decays the speed and the
 * second freezes the wraparound. SpeedUpParallex and SpeedDownParallex change Y_SPEED over time.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using DTO;
using ExtentionMethods;

/// <summary>
/// environment controller, swaps the prefabs and set the position to ground 
/// </summary>
public class EnvironmentItem : Entity
{
    /// <summary>
    /// Random.Range(0, 50) yields 0 to 49, and only values above 25 flip (24 of 50), so each
    /// enabled axis flips 48% of the time.
    /// </summary>
    private const int FLIP_RANDOM = 50;
    private const float SPAWN_Y = 1200;
    private const float EXIT_Y = -400;

    [SerializeField]
    private EnemyScript EnemyPrefab;

    [SerializeField]
    private GameObject[] EnvironmentItemArray;

    public static event Action<List<GameObject>> onEnvironmentSpawnedEvent;
    public static decisionalDelegate checkIsSeaEnviroment;
    public bool isStopping = false;
    public bool stopSpawning = false;
    public bool resetEnviromentStateOnSpawn = false;
    private bool isFirstTimeSpawn;

    /// <summary>
    /// Holds one list per entry of EnvironmentItemArray at the same index. Each list is filled the
    /// first time its layout is chosen.
    /// </summary>
    private List<List<GameObject>> spawnList;
    private EnvironmentControllerScript ecs;

    public bool horizontalFlipEnabled = false;
    public bool verticleFlipEnabled = false;
    public float maxSpeedLimit;

    private int lastItem = 0;
    private int currentItem = 0;
    public float Y_SPEED = 2f;
    public int envPatchesCount = 2;
    private bool tSpawnedOnce;

    void Start()
    {
        // Requires a scene object named "EnvironmentController".
        ecs = GameObject.Find("EnvironmentController").GetComponent<EnvironmentControllerScript>();
        ObjectPool.CreatePool<EnemyScript>(EnemyPrefab);
        spawnList = new List<List<GameObject>>();
        for (int i = 0; i < EnvironmentItemArray.Length; i++)
        {
            spawnList.Add(new List<GameObject>());
        }

        // The first layout is chosen before movement starts, so the patch shows a layout and
        // raises its spawn event from the start.
        selectEnvironment();
        StartCoroutine(startMovement());
    }

    public void StartEpisode3Coroutine()
    {
        isStopping = false;
        StartCoroutine(startMovement());
    }

    /// <summary>
    /// Start slidding the tape
    /// </summary>
    /// <returns></returns>
    private IEnumerator startMovement()
    {
        while (true)
        {
            yield return new WaitForEndOfFrame();

            if (!stopSpawning && getY() <= EXIT_Y)
            {
                repositionEnvironment();
                selectEnvironment();
            }

            // At 0.99 per frame, the speed halves in about 69 frames.
            if (isStopping)
                Y_SPEED *= 0.99f;

            // Scaling by deltaTime makes Y_SPEED a speed in units per second.
            gameObject.transform.Translate(new Vector3(0, -Y_SPEED * Time.deltaTime, 0));

            yield return Constant._sync(this);
        }
    }

    public IEnumerator SpeedUpParallex(float speedUpX, float speedUpTimeDeltaLimit)
    {
        // Each step is one twentieth of the gap. For example, going from 2 to 12 adds 0.5 every
        // 0.25 seconds, reaching the limit in 20 steps (5 seconds). The outer loop then waits 1
        // second per remaining iteration.
        float speedDelta = (maxSpeedLimit - Y_SPEED) / 20;
        for (int i = 0; i <= speedUpTimeDeltaLimit; i++)
        {
            while (Y_SPEED < maxSpeedLimit)
            {
                Y_SPEED += speedDelta;
                yield return new WaitForSeconds(0.25f);
            }

            yield return new WaitForSeconds(1);
        }

        StartCoroutine(SpeedDownParallex(speedUpX));
    }

    public IEnumerator SpeedDownParallex(float speedDownX)
    {
        float SpeedDownDelta = 200;
        // Speed drops by 200 each second, speedDownX - 1 times. For example, speedDownX 3 gives
        // two drops totalling 400.
        for (int i = 0; i < speedDownX - 1; i++)
        {
            Y_SPEED -= SpeedDownDelta;
            yield return new WaitForSeconds(1);
        }
    }

    private void spawnFrontShip()
    {
        lastItem = currentItem;
        // This always uses layout index 3, so EnvironmentItemArray needs at least four entries.
        currentItem = 3;
        spawnTrain();
        EnvironmentItemArray[lastItem].SetActive(false);
        EnvironmentItemArray[currentItem].SetActive(true);
        if (spawnList[currentItem].Count == 0)
        {
            fillSpawnPoints();
        }
        if (onEnvironmentSpawnedEvent != null)
        {
            onEnvironmentSpawnedEvent(this.spawnList[currentItem]);
        }
    }
    /// <summary>
    /// selects a random patch from its own sea patch collection while the other patch will be a land patch decided by the envitomentController
    /// </summary>
    private void selectEnvironment()
    {

        lastItem = currentItem;
        // The integer Range excludes its maximum, so the index is 0 to envPatchesCount - 1. If the
        // same index comes up again, deactivating and then activating it leaves that layout shown.
        currentItem = UnityEngine.Random.Range(0, envPatchesCount);
        spawnTrain();
        EnvironmentItemArray[lastItem].SetActive(false);
        EnvironmentItemArray[currentItem].SetActive(true);

        if (horizontalFlipEnabled || verticleFlipEnabled)
        {
            this.flipEnvironment();
        }
        // Spawn points are gathered only on a layout's first use; later selections reuse the
        // stored list.
        if (spawnList[currentItem].Count == 0)
        {
            fillSpawnPoints();
        }
        if (onEnvironmentSpawnedEvent != null)
        {
            onEnvironmentSpawnedEvent(this.spawnList[currentItem]);
        }
    }

    /// <summary>
    /// filling spawn point must only occur once 
    /// </summary>
    private void fillSpawnPoints()
    {
        // Only direct children are checked for the tag.
        foreach (Transform t in EnvironmentItemArray[currentItem].transform)
        {
            if (t.CompareTag("SpawnPoint"))
            {
                spawnList[currentItem].Add(t.gameObject);
            }
        }
    }

    /// <summary>
    /// Flip the patch for variablity 
    /// </summary>
    private void flipEnvironment()
    {
        Vector3 scale = EnvironmentItemArray[currentItem].transform.localScale;
        int horFlip = horizontalFlipEnabled ? UnityEngine.Random.Range(0, FLIP_RANDOM) : 0;
        int verFlip = verticleFlipEnabled ? UnityEngine.Random.Range(0, FLIP_RANDOM) : 0;
        // Scale is set to ±1 on x and y on every selection, replacing the previous flip. Only z is
        // kept.
        EnvironmentItemArray[currentItem].transform.localScale = new Vector3(horFlip > 25 ? -1 : 1, verFlip > 25 ? -1 : 1, scale.z);
    }

    /// <summary>
    /// after leaving the screen the patch is moved back up to the spawn height
    /// </summary>
    private void repositionEnvironment()
    {
        this.setY(SPAWN_Y);
    }

    private void spawnTrain()
    {
        // The first call, made by the selection in Start, only sets the flag, so the initial
        // layout never spawns a train.
        if (!tSpawnedOnce)
        {
            tSpawnedOnce = true;
            return;
        }

        // A train is requested only in episode 1, on layout index 4, and only when the "rail"
        // object has no child.
        if (Constant.CURRENT_EP == 1 && currentItem == 4)
        {
            GameObject rail = GameObject.FindGameObjectWithTag("rail");
            if (rail != null && rail.transform.childCount == 0)
                rail.GetComponent<TrainSpawnerScript>().spawnTrain();
        }
    }

    public void setYSpeed(float speed)
    {
        this.Y_SPEED = speed;
    }

    public void setTotalEnviromentPatch(int pEnvPatchesCount)
    {
        this.envPatchesCount = pEnvPatchesCount;
    }

    #region Property

    public delegate bool decisionalDelegate();

    #endregion
}
