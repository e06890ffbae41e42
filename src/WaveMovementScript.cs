/*
 * After a 2-second delay, moves the entity down 7 units every frame and sideways by 2 times the
 * cosine of y/90. Its x therefore weaves as it falls, one full cycle about every 565 units of y.
 * It is recycled once out of bounds.
 */
using UnityEngine;
using System.Collections;

public class WaveMovementScript : Entity
{

    const float OFFSET = 2f;
    const float Y_SPEED = 7f;

    void Start()
    {
        this.Invoke("letsMove", 2f);
    }

    void letsMove()
    {
        StartCoroutine(startMovement());
    }

    void Update()
    {
    }

    IEnumerator startMovement()
    {

        while (true)
        {
            yield return new WaitForEndOfFrame();
            setX(getX() + (Mathf.Cos(getY() / 90f) * OFFSET));
            setY(getY() - Y_SPEED);
            if (isEnemyOutOfBound())
            {
                this.Recycle();
            }
        }
    }
}
