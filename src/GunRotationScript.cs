using UnityEngine;

/// <summary>
/// Turns the gun toward the player at rotationSpeed degrees a second, and the angle of fire of the
/// cannon on it with it.
/// </summary>
public class GunRotationScript : MonoBehaviour
{
	public float rotationSpeed = 90f;

	void Update ()
	{
		GameObject player = GameObject.FindGameObjectWithTag (Constant.TAGS.PLAYER);
		if (player == null)
			return;
		Vector3 toPlayer = player.transform.position - transform.position;
		float angle = Mathf.MoveTowardsAngle (transform.eulerAngles.z + 90, Mathf.Atan2 (toPlayer.y, toPlayer.x) * Mathf.Rad2Deg, rotationSpeed * Time.deltaTime);
		transform.rotation = Quaternion.Euler (0, 0, angle - 90);
		Cannon cannon = GetComponent<Cannon> ();
		if (cannon != null)
			cannon.angleOfFire = angle;
	}
}
