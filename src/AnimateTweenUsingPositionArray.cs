using UnityEngine;
using System.Collections;

/// <summary>
/// Moves its object to one of its local positions, by index: tweened, or at once when snap is set,
/// after the delay in seconds.
/// </summary>
public class AnimateTweenUsingPositionArray : MonoBehaviour {
	public Vector3[] positions;
	public float time = 0.5f;
	public iTween.EaseType easetype = iTween.EaseType.easeInOutExpo;

	public void MoveToPostion(int index, bool snap, float delay)
	{
		StartCoroutine(moveAfterDelay(positions[index], snap, delay));
	}

	IEnumerator moveAfterDelay(Vector3 position, bool snap, float delay)
	{
		// Without a delay the move starts in this call.
		if (delay > 0)
			yield return new WaitForSeconds(delay);
		if (snap)
			transform.localPosition = position;
		else
			iTween.MoveTo(gameObject, iTween.Hash("position", position, "time", time, "islocal", true, "easetype", easetype));
	}
}
