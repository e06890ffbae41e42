/*
 * Start fills the waypoint list and aims the first velocity at point 0; the coroutine starts 2
 * seconds later. Between checks, the velocity stays fixed at the direction and speed set at the
 * last switch.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Flies through customWayPoints' points in order. Each point's Speed is a per-frame distance,
/// and a point counts as reached by its y alone.
/// </summary>
public class WaypointScript : Entity
{
    private const int MIN_WP = 3;
    private const int MAX_WP = 5;
    private const float SPEED = 3f;
    private const float DEFAULT_Z = 0f;

    List<WayPointData> customWayPoints = new List<WayPointData> {
        new WayPointData(new Vector2(200f, 600f), 4f),
        new WayPointData(new Vector2(250f, 500f), 5f),
        new WayPointData(new Vector2(200f, 400f), 6f),
        new WayPointData(new Vector2(480f, -285f), 7f)
    };
    bool isCustomWayPoint = true;

    int TotalWayPoints;
    List<Vector2> WPList;
    List<WayPointData> wayPointData;
    int counter;

    float pAngle;

    void Start()
    {
        generateWayPoints();
        this.Invoke("letsMove", 2f);
    }

    void letsMove()
    {
        StartCoroutine(startMovement());
    }

    public void generateWayPoints()
    {
        WPList = new List<Vector2>();

        // Integer Random.Range gives 3 or 4, but while isCustomWayPoint is true the count becomes
        // customWayPoints' 4 entries.
        TotalWayPoints = Random.Range(MIN_WP, MAX_WP);

        // isCustomWayPoint is only ever true here, so the custom list is always used.
        if (isCustomWayPoint)
        {
            wayPointData = customWayPoints;
            TotalWayPoints = wayPointData.Count;
        }

        calculateProjectile();
    }

    IEnumerator startMovement()
    {
        while (true)
        {
            if (counter <= TotalWayPoints - 1)
            {
                // Flooring means y = 600.7 already counts as reached for a point at y = 600.
                if (Mathf.Floor(getY()) <= wayPointData[counter].Point.y)
                {
                    counter += 1;

                    if (counter > TotalWayPoints - 1)
                    {
                        // Stopping from inside this coroutine means it never resumes after the
                        // yield below. The entity stops where it is, with no further movement or
                        // bounds check.
                        StopAllCoroutines();
                    }
                    else
                    {
                        calculateProjectile();
                    }
                }
            }
            else
            {
                StopAllCoroutines();
            }
            yield return new WaitForEndOfFrame();
            // Translate moves along the object's own axes by the per-frame speed, so this movement
            // does not depend on frame time.
            gameObject.transform.Translate(new Vector3(SpeedX, SpeedY, 0));
            if (isOutOfBound())
            {
                this.Recycle();
            }
        }
    }

    void calculateProjectile()
    {
        // Aims from the current position at the current waypoint. For example, from (200, 700)
        // toward (200, 600) at Speed 4, the angle is -π/2, SpeedX is about 0 and SpeedY is -4, so
        // the point is reached in about 25 frames.
        pAngle = getAngle(wayPointData[counter].Point, new Vector2(getX(), getY()));
        SpeedX = (Mathf.Cos(pAngle) * wayPointData[counter].Speed);
        SpeedY = (Mathf.Sin(pAngle) * wayPointData[counter].Speed);
    }

    private float getAngle(Vector2 destVect, Vector2 startVect)
    {
        float vx = destVect.x - startVect.x;
        float vy = destVect.y - startVect.y;
        // Atan2 gives the direction from startVect to destVect in radians, between -π and π.
        return Mathf.Atan2(vy, vx);
    }
}
