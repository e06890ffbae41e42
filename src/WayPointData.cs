using UnityEngine;

/// <summary>
/// A point of a waypoint path and the speed to fly towards it.
/// </summary>
public class WayPointData
{
	public Vector2 Point;
	public float Speed;

	public WayPointData(Vector2 point, float speed)
	{
		Point = point;
		Speed = speed;
	}
}
