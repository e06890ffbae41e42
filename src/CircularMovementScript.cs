/*
 * Orbits an entity around a centre that starts at its own local position. Each frame, the angle
 * grows by SPEED radians and the position is set RADIUS away from the centre. The centre sinks by
 * Y_SPEED per frame until the entity's y goes below 610, and from then on stays fixed.
 */
using UnityEngine;
using System.Collections;

public class CircularMovementScript : Entity
{

    float oX, oY;
    float pAngle;

    public float Y_SPEED = 1;
    public float SPEED = 0.05f;
    public float RADIUS = 100;

    Vector3 OrbitPos;

    bool isMovingForward = true;

    void Start()
    {
        this.Invoke("letsMove", 0f);
        OrbitPos = new Vector3(gameObject.transform.localPosition.x, gameObject.transform.localPosition.y, gameObject.transform.localPosition.z);
    }

    void letsMove()
    {
        StartCoroutine(startMovement());
    }

    IEnumerator startMovement()
    {
        while (true)
        {
            yield return new WaitForEndOfFrame();
            circularMotion();
            if (isEnemyOutOfBound())
            {
                this.Recycle();
            }
            // Once set to false, isMovingForward is never set back, so the descent stops for good.
            if (getY() < 610)
            {
                isMovingForward = false;
            }
        }
    }

    void circularMotion()
    {
        // change the per-frame offset for the angle:
        pAngle += SPEED;
        // calculate the x and y of a circular position:
        oX = OrbitPos.x + RADIUS * Mathf.Cos(pAngle);
        oY = OrbitPos.y + RADIUS * Mathf.Sin(pAngle);
        // apply it to the position:
        setPosition(oX, oY);
        // Moving the centre after placing the object makes each descent step show up on the next
        // frame.
        OrbitPos = new Vector3(OrbitPos.x, OrbitPos.y - ((isMovingForward) ? Y_SPEED : 0), OrbitPos.z);
    }
}
