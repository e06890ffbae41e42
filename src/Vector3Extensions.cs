using UnityEngine;

/// <summary>
/// Copies of a vector with one component changed, e.g. position.SetZ(0).
/// </summary>
public static class Vector3Extensions
{
	public static Vector3 SetY(this Vector3 v, float y)
	{
		v.y = y;
		return v;
	}

	public static Vector3 SetZ(this Vector3 v, float z)
	{
		v.z = z;
		return v;
	}

	public static Vector3 IncrementY(this Vector3 v, float dy)
	{
		v.y += dy;
		return v;
	}
}
