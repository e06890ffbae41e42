/*
 * Computes a level's total enemy count from its index with a quadratic formula.
 */
using UnityEngine;

public class LevelManager
{
    private const float MIN_ENEMIES = 40;
    private const float MAX_ENEMIES = 500;

    private enum GameMode
    {
        Level,
        Endless
    };
    private GameMode CurrentMode;
    private float LevelNumber;
    private float TotalEnemyCount;
    private float SingleEnemyCount;
    private float GroupEnemyCount;
    private float GroundEnemyCount;

    public void generateLevelInfo()
    {
        for (int i = 1; i < 50; i++)
        {
            // For i = 1 this gives 40 + 2/8 = 40.25; the loop ends holding the i = 49 value, 40 +
            // 2450/8 = 346.25.
            TotalEnemyCount = MIN_ENEMIES + (i * i + i) / 8f;
        }
    }
}
