using UnityEngine;

/// <summary>
/// A boss part built of pieces: the colliders are on its children and the part carries the
/// rigidbody, so the pieces' hits arrive here. It reports through its own event.
/// </summary>
public class CollisionParentScript : TankPartCollision
{
	public static new event System.Action onPartDestroyedEvent;

	protected override void partDestroyed()
	{
		if (onPartDestroyedEvent != null)
		{
			onPartDestroyedEvent();
		}
	}
}
