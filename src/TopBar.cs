/*
 * Handles top bar buttons: sliding the bar and swapping its arrow sprite, granting a one-time cash
 * reward before opening a social page, starting ad-removal purchase and passing mute to Constant.
 */
using UnityEngine;

public class TopBar : MonoBehaviour 
{
	bool isMute;
	bool isTopBarVisible=true;
	public tk2dSprite slideInButton; 

	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	
	public void OnSlideInButtonPressed ( )
	{
		// A hidden bar plays TopBarSlideIn forward from 0; a visible one plays it backward from
		// 0.8 to slide out.
		if(!isTopBarVisible)
		{
			gameObject.animation["TopBarSlideIn"].time=0f;
			gameObject.animation["TopBarSlideIn"].speed=1f;
			gameObject.animation.Play();
			isTopBarVisible=true;
			slideInButton.spriteId=slideInButton.GetSpriteIdByName("multi-buttons-bg_arrow_right");
		}
		
		else
		{
			gameObject.animation["TopBarSlideIn"].time=0.8f;
			gameObject.animation["TopBarSlideIn"].speed=-1f;
			gameObject.animation.Play();
			isTopBarVisible=false;
			slideInButton.spriteId=slideInButton.GetSpriteIdByName("multi-buttons-bg_arrow_left");
		}
		
	}
	public void OnHelpButtonPressed ()
	{
		
	}
	
	public void OnFaceBookButtonPressed ()
	{
		// A saved flag keeps the reward to one grant.
		if(!PreferenceManager.GetHasLikedFB())
		{
			PreferenceManager.addCash(Constant.FB_LIKE_CASH_REWARD);
			PreferenceManager.SetHasLikedFB();
		}
		Application.OpenURL("https://www.facebook.com/examplestudiopage");
	}
	
	public void OnCloseButtonPressed ()
	{
		InAppHandler.Purchase_AdRemoval();
	}
	
	public void OnMuteButtonPressed ()
	{
		Constant.handleSound();
	}
}
