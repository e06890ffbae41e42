/*
 * Keeps the object facing the main camera each frame; pointers also bob by magnitude in one-second
 * ping-pong tweens.
 */
using UnityEngine;

public class SceneToUIPosition : MonoBehaviour {
	private Camera mainCam;

	[SerializeField] private bool isPointer;
	[SerializeField] private float magnitude= 5;

	void Start () {

		mainCam = Camera.main;
		if(isPointer)
		{
			LeanTween.moveLocalY(gameObject,transform.localPosition.y+magnitude,1).setEase(LeanTweenType.easeInOutSine).setLoopPingPong();
		}
	}

	void Update(){
		transform.LookAt(mainCam.transform);
	}
}
