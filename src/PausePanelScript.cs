/*
 * Buttons of the pause panel: resume play, or reset the player and return to the main menu scene
 * after a delay.
 */
using UnityEngine;

public class PausePanelScript : MonoBehaviour {

    
    // Use this for initialization
    public PausePanelScript()
    {
    }
    public void onResumePressed() {
        Constant.resumeGame();
        Time.timeScale = Constant.GAME_TIMESCALE;
        this.gameObject.SetActive(false);
    }

    public void onMainMenuPressed() {
        transform.FindChild("BGWait").gameObject.SetActive(true);
        GameObject.FindGameObjectWithTag(Constant.TAG_PLAYER).gameObject.GetComponent<PlayerCollisionScript>().resetHealth();
        GameObject.FindGameObjectWithTag(Constant.TAG_PLAYER).gameObject.collider.enabled = false;
        // Invoke runs on scaled time, so the game is resumed and the time scale restored before
        // the two-second wait that ends in loadLevel.
        Constant.resumeGame();
        
        Time.timeScale = Constant.GAME_TIMESCALE;
        Invoke("loadLevel", 2);
        
    }

    private void loadLevel()
    {
        Application.LoadLevel("UIMain");
    }
}
