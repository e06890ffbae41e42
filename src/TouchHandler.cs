using UnityEngine;

/// <summary>
/// Where a touch comes from: a finger on the screen, or the mouse standing in for one.
/// </summary>
public enum ScreenTouchType
{
	Finger,
	Mouse
}

/// <summary>
/// Follows one touch (the first finger, else the mouse button) and hands its start, its moves and
/// its end to the subclass, with the screen position and how long the touch has lasted. Subclasses
/// declare their own Start and Update, which hide the base's, so the input is read in LateUpdate.
/// </summary>
public abstract class TouchHandler : MonoBehaviour
{
	public Camera cam;

	private bool isTouching;
	private float touchStartTime;
	private Vector3 lastPosition;

	protected abstract void OnTouchStart (Vector3 tapPosition, ScreenTouchType touchType);

	protected abstract void OnTouchMoved (Vector3 tapPosition, Vector3 deltaMove, float duration, ScreenTouchType touchType);

	protected abstract void OnTouchEnd (Vector3 tapPosition, float duration, ScreenTouchType touchType);

	void LateUpdate ()
	{
		if (Input.touchCount > 0) {
			Touch touch = Input.GetTouch (0);
			if (touch.phase == TouchPhase.Began)
				touchStarted (touch.position, ScreenTouchType.Finger);
			else if (touch.phase == TouchPhase.Moved)
				touchMoved (touch.position, touch.deltaPosition, ScreenTouchType.Finger);
			else if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
				touchEnded (touch.position, ScreenTouchType.Finger);
		} else if (Input.GetMouseButtonDown (0)) {
			touchStarted (Input.mousePosition, ScreenTouchType.Mouse);
		} else if (Input.GetMouseButtonUp (0)) {
			touchEnded (Input.mousePosition, ScreenTouchType.Mouse);
		} else if (Input.GetMouseButton (0) && Input.mousePosition != lastPosition) {
			touchMoved (Input.mousePosition, Input.mousePosition - lastPosition, ScreenTouchType.Mouse);
		}
	}

	void touchStarted (Vector3 position, ScreenTouchType touchType)
	{
		isTouching = true;
		touchStartTime = Time.realtimeSinceStartup;
		lastPosition = position;
		OnTouchStart (position, touchType);
	}

	// Moves and ends of a touch that began before this handler was listening are ignored.
	void touchMoved (Vector3 position, Vector3 delta, ScreenTouchType touchType)
	{
		if (!isTouching)
			return;
		lastPosition = position;
		OnTouchMoved (position, delta, Time.realtimeSinceStartup - touchStartTime, touchType);
	}

	void touchEnded (Vector3 position, ScreenTouchType touchType)
	{
		if (!isTouching)
			return;
		isTouching = false;
		OnTouchEnd (position, Time.realtimeSinceStartup - touchStartTime, touchType);
	}

	/// <summary>
	/// The nearest object whose collider lies under the screen point, seen through cam (the main
	/// camera while cam is not set); null when there is none.
	/// </summary>
	public GameObject GetTouchedGameObj (Vector3 screenPosition)
	{
		Ray ray = (cam != null ? cam : Camera.main).ScreenPointToRay (screenPosition);
		GameObject touched = null;
		float nearest = float.MaxValue;
		RaycastHit hit;
		foreach (Collider c in FindObjectsOfType<Collider>()) {
			if (c.enabled && c.Raycast (ray, out hit, nearest)) {
				nearest = hit.distance;
				touched = c.gameObject;
			}
		}
		return touched;
	}
}
