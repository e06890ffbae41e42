/*
 * Once every enemy listed in enemiesInWall is gone, slides the boss down by yOffset over three
 * seconds.
 */
using UnityEngine;
using System.Collections;

public class Boss4Wall : MonoBehaviour {
	
    public GameObject[] enemiesInWall;

    public GameObject boss;

    public float yOffset;

    void Start ()
    {
        StartCoroutine(checkWallCleared());
	}

    void Update()
    {
    }

    /// <summary>
    /// Polls once a second. Destroyed Unity objects compare equal to null, so the count falls as
    /// wall enemies die. An empty array skips the loop and moves the boss at once.
    /// </summary>
    IEnumerator checkWallCleared()
    {
        int aliveEnemies = enemiesInWall.Length;

        while (aliveEnemies > 0)
        {
            aliveEnemies = 0;
            for(int i=0;i < enemiesInWall.Length; i++)
            {
                if (enemiesInWall[i] != null)
                {
                    aliveEnemies++;
                }
            }
            yield return new WaitForSeconds(1.0f);
        }
        iTween.MoveTo(boss, new Vector3(boss.transform.position.x, boss.transform.position.y - yOffset, boss.transform.position.z), 3f);
    }
}
