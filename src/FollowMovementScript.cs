/*
 * After a 2-second delay, moves the entity each frame by a horizontal step and a fixed fall of 5
 * units. The horizontal step is 15 times the cosine of the angle that Constant.getAngle returns
 * for the player's local position and this entity, so it lies between -15 and 15. The entity is
 * recycled once it leaves the bounds.
 */
using UnityEngine;
using System.Collections;

public class FollowMovementScript : Entity
{
    private const float X_SPEED = 15f;
    private const float Y_SPEED = 5f;

    GameObject Player;
    float pAngle;

    void Start()
    {
        Player = GameObject.FindGameObjectWithTag("Player");
        this.Invoke("letsMove", 2);
    }

    void letsMove()
    {
        StartCoroutine(startMovement());
    }

    IEnumerator startMovement()
    {
        while (true)
        {
            calculateProjectile();
            yield return new WaitForEndOfFrame();
            gameObject.transform.Translate(new Vector3(SpeedX, SpeedY, 0));
            if (isEnemyOutOfBound())
            {
                this.Recycle();
            }
        }
    }

    void calculateProjectile()
    {
        // The angle is recomputed every frame, so the sideways step keeps tracking the player as
        // it moves.
        pAngle = Constant.getAngle((Vector2)Player.transform.localPosition, new Vector2(getX(), getY()));

        SpeedX = (Mathf.Cos(pAngle) * X_SPEED);
        SpeedY = -Y_SPEED;
    }
}
