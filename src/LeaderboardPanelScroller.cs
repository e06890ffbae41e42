/*
 * Lets a panel be dragged horizontally by touch within local x limits, and can snap it back when
 * the touch ends. A touch counts only if its ray hits this object's collider. That hit records the
 * world position, sets isClicked and disables the collider until the touch ends.
 */
using UnityEngine;

public class LeaderboardPanelScroller : TouchHandler {
	public float maxLimit=100f;
	public float minLimit;
	protected bool isClicked;
	protected Vector3 orignalPosition;
	public bool returnToOrignalPostion=true;
	public float DragPositionOffsetX;
	public float DragPositionOffsetY;

	#region implemented abstract members of TouchHandler

	protected virtual  void Start () {
		cam = Camera.mainCamera;
	}

	protected override void OnTouchStart (Vector3 tapPositon, ScreenTouchType touchType) {
		Ray ray= cam.ScreenPointToRay(tapPositon);
		RaycastHit hit;
		if(collider.Raycast(ray, out hit, 100000000f)) {
			orignalPosition=transform.position;
			isClicked=true;
			collider.enabled=false;
		}
		
	}
	protected override void OnTouchMoved(Vector3 tapPosition,Vector3 deltaMove,float duration, ScreenTouchType touchType ) {
		if(isClicked){
			if(deltaMove.x <0){
				// The limit is checked before moving, so it blocks further movement once the
				// position is past it rather than clamping the delta.
				if(transform.localPosition.x>minLimit){
					transform.Translate(deltaMove.x,0,0);
				}
			}
			else if(deltaMove.x >0){
				if(transform.localPosition.x<maxLimit){
					transform.Translate(deltaMove.x,0,0);
				}
			}
		}
		
	}
	protected override void OnTouchEnd (Vector3 tapPosition,  float duration, ScreenTouchType touchType) {
		if(isClicked){
			isClicked=false;
			if(returnToOrignalPostion){
				// Restores the world position recorded at touch start, undoing every drag step.
				transform.position=orignalPosition;
			}
			collider.enabled=true;
		}
	}
	#endregion
}
