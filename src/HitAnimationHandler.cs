using UnityEngine;

//Script to handle animation of Bullet Hit 
public class HitAnimationHandler : MonoBehaviour
{
	tk2dSpriteAnimator hitAnimation;
	public bool isLaserHit;

	// Use this for initialization
	void Start ()
	{
		//Make reference of animator
	    hitAnimation = GetComponent<tk2dSpriteAnimator>();
		
		//Stop animation
	    hitAnimation.StopAndResetFrame();

        // On sea level the non-laser hit is scaled by 0.25 * 0.08 = 0.02 instead of 0.25;
        // elsewhere the factor is 1.
        float seaLvlCorrectionFactorUp = Constant.IsSeaLevel ? 0.08f : 1;

	    if (Constant.IsSeaLevel)
	    {
	        // Tilts the hit 90 degrees about X so it lies flat for the sea-level view.
	        transform.localRotation = Quaternion.Euler(Vector3.right*90);
	    }

        // Laser hits keep their prefab scale; only the bullet hit is scaled down.
        if (isLaserHit)
            hitAnimation.Play("HitLazer");
        else
	    {
	        hitAnimation.Play("Hit");
	        transform.localScale = new Vector3(0.25f*seaLvlCorrectionFactorUp, 0.25f*seaLvlCorrectionFactorUp, 1); //Scale down hit animation
	    }
        //Subscribe animation end event
	    hitAnimation.AnimationEventTriggered = HandleAnimationEvent;
	}

	//It helps to identify Start and end of animation
	void HandleAnimationEvent (tk2dSpriteAnimator animator, tk2dSpriteAnimationClip clip, int frameNo)
    {

        // Event names must match the clip's frame eventInfo exactly, including the spelling
        // "DisbleRenderOfParent".
        var aniFrame = clip.GetFrame(frameNo);
        //If the frame asks to hide the sprite
        if (aniFrame.eventInfo.Equals("DisbleRenderOfParent"))
        {
            //Hide renderer
            GetComponent<Renderer>().enabled = false;
        }
        else  if (aniFrame.eventInfo.Equals("AnimationEnded"))
        {
            //Return to pool
            this.Recycle();
        }
    }
}
