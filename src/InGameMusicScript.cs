using UnityEngine;

public class InGameMusicScript : MonoBehaviour {
	// Use this for initialization
	void Start () {
		// Music plays only when the stored setting is exactly 1; any other value pauses it.
		if (PreferenceManager.GetMusicOn()==1)
			audio.Play();
		else
			audio.Pause();
	}

	public void pauseInGameMusic(){
		audio.Pause();
	}
	
	public void playInGameMusic(){
		audio.Play();
	}
	
	// Update is called once per frame
	void Update () {
	}

	void OnEnable(){
	}
	
	void OnDisable(){
	}
}
