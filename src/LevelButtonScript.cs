using System;
using UnityEngine;

public class LevelButtonScript : MonoBehaviour {

	private int Curr_Episode = 6;
	private int Level = 1;
	private bool isUnlocked = true;
	public PlayScreen PlayView;

	// Use this for initialization
	void Start () {
		Curr_Episode = Constant.CURRENT_EP;
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public void onPlayPressed()
	{
		// The object's name must be a plain integer, or Convert.ToInt32 throws.
		Constant.CURRENT_LVL = Convert.ToInt32(gameObject.name);
		print ("Current level : " + Constant.CURRENT_LVL);
		// The scene name comes from the episode number, e.g. episode 2 loads "SceneEp2".
		Application.LoadLevel("SceneEp" + Constant.CURRENT_EP);
	}


	/// <summary>
	/// Sets the curr_ episode and L evel.
	/// </summary>
	/// <param name="pCurr_Episode">P curr_ episode.</param>
	/// <param name="pLevel">P level.</param>
	public void setCurr_EpisodeAndLEvel(int pCurr_Episode, int pLevel, bool pIsUnlocked)
	{
		Curr_Episode = pCurr_Episode;
		Level = pLevel;
		isUnlocked = pIsUnlocked;
	}

	public void onLevelButtonPressed()
	{
		Debug.Log (Curr_Episode);
		if(isUnlocked)
		{
			// Locked buttons ignore the press.
			PlayView.LoadLevel (Curr_Episode, Level);
		}
	}
}
