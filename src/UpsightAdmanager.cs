/*
 * Starts the Upsight SDK with the Android token and secret, survives scene loads, and reports an
 * app open at launch and on every resume.
 */
using UnityEngine;


public class UpsightAdmanager : MonoBehaviour{

	public string androidAppToken;
	public string androidAppSecret;
	public string iosAppToken;
	public string iosAppSecret;

	// Use this for initialization
	void Start ()
	{
		DontDestroyOnLoad (gameObject);
		Upsight.init (androidAppToken, androidAppSecret, null);
		Upsight.requestAppOpen();
	}

	public void SendContentRequest(string placement)
	{
		Upsight.sendContentRequest (placement, true, true, null);
		Debug.Log("+++++++++++++++++++++++++++++++++++++ showing UpSight Placement : "+placement);
	}

	void OnApplicationPause(bool pauseStatus){
		// False means the app is resuming, so pausing reports nothing.
		if (!pauseStatus) {
			Upsight.requestAppOpen();
		}
	}

	// Update is called once per frame
	void Update ()
	{
	
	}
}
