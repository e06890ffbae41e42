/*
 * After a random wait of 50 to 100 seconds, pauses the enemy spawner and, 4 seconds later, starts
 * moving this chunk down at CHUNK_SPEED units per second. Once it drops below y = -1825, it
 * deactivates itself and lets the spawner run again.
 */
using UnityEngine;

public class AsteroidChunkScript : MonoBehaviour
{
    private const float MIN_SPAWNTIME = 50f;
    private const float MAX_SPAWNTIME = 100f;
    public float CHUNK_SPEED = 200f;

    EnemyContaierHandler enemyContainer;
    bool hasStarted = false;
    float asteroidStartTime;

    // Use this for initialization
    void Start()
    {
        enemyContainer = GameObject.Find("EnemySpawner").GetComponent<EnemyContaierHandler>();
        asteroidStartTime = Random.Range(MIN_SPAWNTIME, MAX_SPAWNTIME);
        Invoke("initAsteroids", asteroidStartTime);
    }

    void initAsteroids() 
    {
        enemyContainer.forcePause = true;
        Invoke("startAsteroidsFlow", 4f);
    }

    void startAsteroidsFlow()
    {
        hasStarted = true;
    }

    // Update is called once per frame
    void Update()
    {
        if (hasStarted)
        {
            gameObject.transform.Translate(new Vector3(0, -CHUNK_SPEED * Time.deltaTime, 0));
            // The check uses the world position, while Translate moves along the object's own
            // axes.
            if (gameObject.transform.position.y < -1825)
            {
                gameObject.SetActive(false);
                enemyContainer.forcePause = false;
            }
        }
    }
}
