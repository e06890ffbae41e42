using UnityEngine;

/// <summary>
/// A point of a waypoint path and the speed to fly towards it.
/// </summary>
public class WayPointData
{
	public Vector2 Points;
	public float Speed;

	public WayPointData(Vector2 points, float speed)
	{
		Points = points;
		Speed = speed;
	}
}
