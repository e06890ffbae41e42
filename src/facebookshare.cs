using UnityEngine;
public class facebookshare : MonoBehaviour
{
	public GameObject FB_Login_Button;
	public GameObject FB_share_Button;
	// Use this for initialization
	void Start ()
	{
		updateButtons ();
	}
	/// <summary>
	/// Updates the state of the OnScree Buttons
	/// </summary>
	public void updateButtons ()
	{
		FacebookManager mgr = FacebookManager.Instance;
		// Before initialization the button state is set in the Initialize callback; afterwards it
		// is set at once.
		if (!mgr.InitCalled) {
			mgr.Initialize (delegate {
				if (mgr.LoggedIn) {
					FB_Login_Button.SetActive (false);	
					FB_share_Button.SetActive (true);
				} else {
					FB_Login_Button.SetActive (true);	
					FB_share_Button.SetActive (false);					
				}
			});
		} else if (mgr.LoggedIn) {
			FB_Login_Button.SetActive (false);	
			FB_share_Button.SetActive (true);		
		} else {
			FB_Login_Button.SetActive (true);	
			FB_share_Button.SetActive (false);		
		}
	}

	// Update is called once per frame
	void Update ()
	{
	
	}

	//button event for FB login
	public void onFBLoginButtonPressed ()
	{
		// A successful login goes straight on to posting the score.
		FacebookManager.Instance.Login ("public_profile,user_friends,publish_actions",
			delegate {
				// The success callback still checks LoggedIn, so a completed but declined login
				// posts nothing.
				if (FacebookManager.Instance.LoggedIn) {
					OnFacebookLogin ();  
				}
			}
		,
			delegate(string reason) {
				Debug.Log ("Login Failed: " + reason);
			}
		);
	}

	//On successful login event
	void OnFacebookLogin ()
	{
		updateButtons ();
		OnFBSharePressed ();// send data to FB wall as soon as login result come back true  
	}

	//share score event
	public void OnFBSharePressed ()
	{
		if (!FacebookManager.Instance.LoggedIn) {
			// Not signed in: log in first, and the success path returns here to post.
			onFBLoginButtonPressed ();
		} else {

			FacebookManager.Instance.PostToWall (AssemblyCSharp.RewardSystem.GetInstance ().GetMissionScore (true), PreferenceManager.GetCurrentLevelNumber () );
		}
	}
}
