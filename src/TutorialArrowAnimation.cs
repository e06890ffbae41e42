using UnityEngine;

public class TutorialArrowAnimation : MonoBehaviour {
    #region Variables
    public float ScaleFactor = 1.1f;
    public float AnimationSpeed = 0.2f;
    #endregion

    // Use this for initialization
    void Start () {
      // Grows the arrow to ScaleFactor times its starting size over AnimationSpeed seconds and
      // back, forever; with 1.1 and 0.2 that is a 10% pulse every 0.4 s.
      LeanTween.scale(gameObject, transform.localScale * ScaleFactor, AnimationSpeed).setLoopPingPong();
    }
	
	// Update is called once per frame
	void Update () {
	}
}
