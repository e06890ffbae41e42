using UnityEngine;

public class EpisodeButtonScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void onPlayPressed()
    {
        
        // The button object's name must be an integer, such as "3" for episode 3. Otherwise
        // Convert.ToInt32 throws a FormatException.
        Constant.CURRENT_EP = System.Convert.ToInt32( this.gameObject.name );
        Application.LoadLevel("SceneMenu");
        
    }
}
