/*
 * Runs the episode selection screen: choosing campaign or survival, scrolling episodes 1 to 5,
 * showing each episode's levels with stars and locks, buying episode unlocks with cash and
 * starting a level. The static 1-based selectedEpisode is shared across the methods and keys
 * EpisodeNames and saved progress. Scrolling calls showEpisodeDetails, which closes the gate
 * doors, refreshes the level buttons and reopens the doors 1.5 s later. canScroll, isTypeSelected
 * and showPlay record the open mode, and StartGame stores the episode and level in Constant before
 * loading Arsenal.
 */
using UnityEngine;
using System.Collections;

public class PlayScreen : MonoBehaviour 
{
	private const int TotalEpisodesInGame = 6;
	public string[] EpisodeNames;
	public GameObject EpisodeTitle;
	public GameObject LevelPanel;
	public GameObject EpisodePanel;
	/// <summary>
	/// 1-based episode number; being static it outlives this component, and Start overwrites it
	/// from Constant.CURRENT_EP.
	/// </summary>
	public static int selectedEpisode = 1;
	public GameObject EpisodeBars;
	public GameObject PlayerObject;
	public GameObject Gate;
	public GameObject ShowLevelBtn;
	public GameObject UnlockEpisodePanel;
	public GameObject EpisodeSwitchController;
	/// <summary>
	/// Captured in Start so GateOpenAnimation can put the lock bars back after their unlock
	/// animation moves them.
	/// </summary>
	Vector3 barsStartPosition;
	
	// Play selection varialbes
	public GameObject GameTypeRoot;
	public GameObject PlayButton;
	bool isTypeSelected = false;
	bool canScroll       = false;
	/// <summary>
	/// Set true only in survival mode; while false, even an unlocked episode keeps PlayButton
	/// hidden.
	/// </summary>
	bool showPlay = false;
	
	//back buuon
	public GameObject BackButton;
	public GameObject SelectEpisodePanel;
	public UIMainMenu  mainMenu;
	
	
	void Start()
	{		
		barsStartPosition = EpisodeBars.transform.localPosition;
		
		// Uses selectedEpisode from before the assignment below; the GateOpenAnimation invoked
		// through showEpisodeDetails sets the bars again for the new episode.
		EpisodeBars.SetActive(!PreferenceManager.getEpisodeUnlockedStatus(selectedEpisode));
		
		Constant.SELECTED_SECONDARY_WEAPON= PreferenceManager.GetSelectedWeapon();
		Constant.secondaryWeaponType = (Constant.Player_Secondary_Weapon_Type)(Constant.SELECTED_SECONDARY_WEAPON);				
		 selectedEpisode	 = Constant.CURRENT_EP;
		
		showEpisodeDetails ();
	}
	
	void Update()
	{
	}
	
	public void onPlayButtonPressed ()
	{
		gameObject.animation["OpenSelectEpisode"].time = 0f;
		gameObject.animation["OpenSelectEpisode"].speed =1f;
		gameObject.animation.Play("OpenSelectEpisode");
		
			
			
		
		
	}
	
	
	public void onCompaignPressed ()
	{
		Constant.isSurvival=false;
		// Campaign marks the type as selected, which lets scrolling and the select button animate
		// and toggle the level panel; survival leaves it false.
		isTypeSelected = true;
		canScroll = true;
		GameTypeRoot.SetActive(false);
		SelectEpisodePanel.SetActive(true);
		BackButton.SetActive(true);
		getLevelPanel().SetActive(true);
		
	}
	
	public void onSurvivalSelected ()
	{
		Constant.isSurvival=true;
		
		canScroll = true;
		GameTypeRoot.SetActive(false);
		SelectEpisodePanel.SetActive(true);
		BackButton.SetActive(true);
		showLevelDetails(selectedEpisode);
		showPlay= true;
		if(PreferenceManager.getEpisodeUnlockedStatus(selectedEpisode))
		{
			if(showPlay){
			PlayButton.SetActive(true);
			}
			
		}
		else
		{
			PlayButton.SetActive(false);	
		}
		
		
	}
	
	
	public void onBackPressed ()
	{
		canScroll = false;
		isTypeSelected = false;
		BackButton.SetActive(false);
		SelectEpisodePanel.SetActive(false);
		LevelPanel.SetActive(false);
		PlayButton.SetActive(false);
		showPlay= false;
		GameTypeRoot.SetActive(true);
		
	}
	
	
	public void onBackPressedNew ()
	{
		mainMenu.onMenuButtonPressed(); 
	}
	
	public void onStoreButtonPressed ()
	{
		gameObject.animation["OpenStoreAnim"].time = 0f;
		gameObject.animation["OpenStoreAnim"].speed =1f;
		gameObject.animation.Play("OpenStoreAnim");
	}
	
	public void onMenuButtonPressed ()
	{
		Debug.Log("PlayScreen");
		GameTypeRoot.SetActive (true);
		BackButton.SetActive (false);
		canScroll = false;
		isTypeSelected = false;
		
		// Plays the open animation backward from its 0.5 s point to undo onPlayButtonPressed.
		gameObject.animation["OpenSelectEpisode"].time = 0.5f;
		gameObject.animation["OpenSelectEpisode"].speed =-1f;
		gameObject.animation.Play("OpenSelectEpisode");
	}
	
	
	public AudioSource GateOpen;
	public AudioSource TakeOff;
	
	public void onNextEpisodeButtonPressed ()
	{
	
		// The upper bound 5 matches the last priced episode in getEpisodeUnlockCost.
		if(canScroll && selectedEpisode<5)
		{
			selectedEpisode ++;
			if(isTypeSelected)
			{
				// The panel's move is paused here and re-enabled 0.2 s later by
				// resetDelayForLevelPanel with a 1.3 s delay.
				AnimatedMoveToPosition AnimatedLevelPanel = LevelPanel.GetComponent<AnimatedMoveToPosition>();
	
				AnimatedLevelPanel.shouldAnimate = false;
				StartCoroutine( resetDelayForLevelPanel(AnimatedLevelPanel));
				LevelPanel.SetActive(true);
			}	
			 
			showLevelDetails(selectedEpisode);
			showEpisodeDetails();
		}
		
	}
	
	public void onPreviousEpisodeButtonPressed ()
	{
		
			if(canScroll && selectedEpisode >1)
		{
			
			selectedEpisode --;
		
			showLevelDetails( selectedEpisode);
			
			
			if(isTypeSelected)
			{
				AnimatedMoveToPosition AnimatedLevelPanel = LevelPanel.GetComponent<AnimatedMoveToPosition>();
	
				AnimatedLevelPanel.shouldAnimate = false;
				StartCoroutine( resetDelayForLevelPanel(AnimatedLevelPanel));
				LevelPanel.SetActive(true);
			}
			showEpisodeDetails();
		}
	}
	
	
	
	void showEpisodeDetails ()
	{
		if(PreferenceManager.getEpisodeUnlockedStatus(selectedEpisode))
		{
			if(showPlay){
			PlayButton.SetActive(true);
			}
			
		}
		else
		{
			PlayButton.SetActive(false);	
		}
		
		GateClosAnimation();
		// Invoked by name so the doors close first and reopen 1.5 s later, when GateOpenAnimation
		// also swaps the background and lock bars.
		Invoke("GateOpenAnimation",1.5f);	
		UnlockEpisodePanel.SetActive(false);
		// For episode 3 this reads EpisodeNames[2], so the array needs an entry per episode.
		EpisodeTitle.GetComponent<TextMesh>().text= EpisodeNames[selectedEpisode-1];
		showLevelDetails(selectedEpisode);
		
	}
	
	public void GateClosAnimation()
	{
		Gate.SetActive(true);
		// Setting time to the clip end with speed -1 plays the door-open clips backward, closing
		// the doors.
		Gate.transform.FindChild("LeftGate").animation["DoorOpenAnim"].time=1f;
		Gate.transform.FindChild("LeftGate").animation["DoorOpenAnim"].speed=-1f;

		Gate.transform.FindChild("RightGate").animation["DoorOpen2"].speed=-1f;
		Gate.transform.FindChild("RightGate").animation["DoorOpen2"].time=1f;
	
		Gate.transform.FindChild("LeftGate").animation.Play();
		Gate.transform.FindChild("RightGate").animation.Play();
		
	}
	public void GateOpenAnimation()
	{
		GateOpen.Play();
		Gate.transform.FindChild("LeftGate").animation["DoorOpenAnim"].time=0f;
		Gate.transform.FindChild("LeftGate").animation["DoorOpenAnim"].speed=1f;

		Gate.transform.FindChild("RightGate").animation["DoorOpen2"].speed=1f;
		Gate.transform.FindChild("RightGate").animation["DoorOpen2"].time=0f;
		
		Gate.transform.FindChild("LeftGate").animation.Play();
		Gate.transform.FindChild("RightGate").animation.Play();
		// The background sprite is looked up by the episode's name, so the collection needs a
		// sprite named exactly like each EpisodeNames entry.
		EpisodePanel.transform.FindChild("EpisodeBG").GetComponent<tk2dSprite>().spriteId =  EpisodePanel.transform.FindChild("EpisodeBG").GetComponent<tk2dSprite>().GetSpriteIdByName(EpisodeNames[selectedEpisode-1]);
		EpisodeBars.animation.Stop();
		EpisodeBars.SetActive(!PreferenceManager.getEpisodeUnlockedStatus(selectedEpisode));
		EpisodeBars.transform.localPosition = barsStartPosition;
	}
	
	
	public void onSelectEpisodeButtonPressed ()
	{
		showLevelDetails(selectedEpisode);
		if(isTypeSelected)
		
		{
		
			// Toggles the panel: while open the show button is flipped upside down at y -458, and
			// when closed it is upright at y -68.
			if(!getLevelPanel().activeSelf) // open Level panel to view details
			{
			UnlockEpisodePanel.SetActive(false);
			GameObject LvlPanel = getLevelPanel();
			AnimatedMoveToPosition AnimatedLevelPanel = LvlPanel.GetComponent<AnimatedMoveToPosition>();
			// A zero delay starts the panel's move at once; the coroutine later restores a 1.3 s
			// delay.
			AnimatedLevelPanel.delay = 0f;
			LvlPanel.SetActive(true);

			StartCoroutine( resetDelayForLevelPanel(AnimatedLevelPanel));
			showLevelDetails(selectedEpisode);
			ShowLevelBtn.transform.localScale = new Vector3(1f,-1f,1f);
			ShowLevelBtn.transform.localPosition =new Vector3(ShowLevelBtn.transform.localPosition.x,-458f,ShowLevelBtn.transform.localPosition.z);
			}
			else
			{
			ShowLevelBtn.transform.localPosition =new Vector3(ShowLevelBtn.transform.localPosition.x,-68f,ShowLevelBtn.transform.localPosition.z);
			ShowLevelBtn.transform.localScale = new Vector3(1f,1f,1f);	
			getLevelPanel().SetActive(false);
			}
			
		}
		
	}
	
	IEnumerator resetDelayForLevelPanel ( AnimatedMoveToPosition anim)
	{
		
	
		yield return new  WaitForSeconds(0.2f);
		anim.delay = 1.3f;
		anim.shouldAnimate = true;
	}
	
	
	
	
	
	public void showUnlockEpisodePanel ()
	{
		if(selectedEpisode>5)
		{
			
			getLevelPanel().SetActive(false);
			UnlockEpisodePanel.SetActive(true);
			UnlockEpisodePanel.transform.FindChild("BtnUnlockEp").gameObject.SetActive(false);
			UnlockEpisodePanel.transform.FindChild("UnlockEpText").GetComponent<TextMesh>().text="Coming Soon";
		}
		getLevelPanel().SetActive(false);
		UnlockEpisodePanel.SetActive(true);
		UnlockEpisodePanel.transform.FindChild("BtnUnlockEp").gameObject.SetActive(true);
		// The cost comes from getEpisodeUnlockCost, for example 4500 for episode 3.
		UnlockEpisodePanel.transform.FindChild("UnlockEpText").GetComponent<TextMesh>().text="This Episode  Require "+getEpisodeUnlockCost(selectedEpisode)+System.Environment.NewLine+ " Cash to be unlocked. Do You "+System.Environment.NewLine+"Want to Unlock";
	
	}
	
	public void closeUnlockEpisodePanel ()
	{
		UnlockEpisodePanel.SetActive(false);
	}
	
	
	
	private void showLevelDetails (int episode)
	{
		
		Debug.Log("-------------------------");
		bool isNextLeveUnlocked = true;
		int stars;
		bool isEpisodeUnlocked = PreferenceManager.getEpisodeUnlockedStatus(selectedEpisode);
		// Walks level buttons in child order; a level is open only if the episode is unlocked and
		// every earlier level has at least one star, so level 1 of an unlocked episode is always
		// open. Example: stars 2, 0, 3 give level 1 open with two stars, level 2 open with none,
		// level 3 locked.
		for(int i=0;i<getLevelPanel().transform.GetChildCount();i++)
		{
			stars =getUserStars(i);
			Transform child = getLevelPanel().transform.GetChild(i);
			child.gameObject.GetComponent<LevelButtonScript>().setCurr_EpisodeAndLEvel(selectedEpisode,i+1,isNextLeveUnlocked);
			if(isNextLeveUnlocked && isEpisodeUnlocked)
			{
				child.FindChild("levelLocked").gameObject.SetActive(false);
				child.FindChild("LvlText").gameObject.SetActive(true);
				Transform childrenStars = child.FindChild("Stars");
				for(int j=0;j<3;j++)
				{
				// Shows the first stars of three star children; a value above 3 still shows all
				// three.
				if((j+1)<=stars)
				{
					childrenStars.GetChild(j).gameObject.SetActive(true);
				}
				else
				{
					childrenStars.GetChild(j).gameObject.SetActive(false);
				}
					
				}
				
				
				isNextLeveUnlocked = (stars!=0);
			}
			else
			{
				// Overrides the flag passed above, so buttons in a locked episode always receive
				// false.
				child.gameObject.GetComponent<LevelButtonScript>().setCurr_EpisodeAndLEvel(selectedEpisode,i+1,false);
				child.FindChild("levelLocked").gameObject.SetActive(true);
				child.FindChild("LvlText").gameObject.SetActive(false);
				Transform childrenStars = child.FindChild("Stars");
				for(int j=0;j<childrenStars.childCount;j++)
				{
				
					childrenStars.GetChild(j).gameObject.SetActive(false);
				}
			}
		}
	}
	
	
	
	public int getEpisodeUnlockCost ( int episodeNumber)
	{
		
		// Episode 1 and any number outside 2 to 5 cost 0.
		switch ( episodeNumber)
		{
			case 2 :
			return 1800;
			
			case 3 :
			return 4500;
			
			case 4 :
			return 7500;
		
			case 5 :
			return 11000;
			default :
			return 0;
		}
		
	}
	
	
	
	public void onUnlockEpisodePressed()
	{
		
		int cashInBank = PreferenceManager.GetCash();
		
		if(cashInBank>=getEpisodeUnlockCost(selectedEpisode))
		{
		
			UnlockEpisodePanel.SetActive(false);
			EpisodeBars.animation.Play();
			
			// Cash is taken by adding the negative cost before the unlock is saved.
			PreferenceManager.addCash(-getEpisodeUnlockCost(selectedEpisode));
			// The weapon store's shown cash, which its purchases check, follows the unlock.
			FindObjectOfType<StoreMain>().updateCash();
			
			PreferenceManager.SaveEpisodeUnlocked(selectedEpisode);
			showLevelDetails(selectedEpisode);
			if(showPlay){
			PlayButton.SetActive(true);
			}
			
			
		}
		else
		{
			// With too little cash the parent's UIMainMenu opens the in-app purchase screen.
			transform.parent.GetComponent<UIMainMenu>().showInAppScreen();
			
		}
	}
	
	
	 public void LoadLevel(int Curr_Episode, int Level)
	{
		
		StartGame(Curr_Episode, Level);
	}
	
	
	
	public void StartGame(int Curr_Episode, int Level)
	{
		
		ShowLevelBtn.transform.localPosition =new Vector3(ShowLevelBtn.transform.localPosition.x,-68f,ShowLevelBtn.transform.localPosition.z);
		ShowLevelBtn.transform.localScale = new Vector3(1f,1f,1f);	
		TakeOff.Play();	
		PlayerObject.transform.FindChild("Engine1").animation.Play();
		PlayerObject.transform.FindChild("Engine2").animation.Play();
		getLevelPanel().gameObject.SetActive(false);
		// Constant carries the chosen episode and level across the scene load; Start reads
		// CURRENT_EP back into selectedEpisode.
		Constant.CURRENT_EP = Curr_Episode;
		Constant.CURRENT_LVL = Level;
		print("Current level : "+Constant.CURRENT_LVL);
		// LoadLevel runs through Invoke by name rather than a direct call; the two-argument
		// LoadLevel only forwards to StartGame.
		Invoke("LoadLevel",0);
	}
	
	
	public void LoadLevel()
	{
		// Shield stock is copied from saved purchases into Constant before the Arsenal scene
		// replaces this one.
		Constant.SHEILD_INVETORY_COUNT = PreferenceManager.GetWeaponBought(Constant.Player_Secondary_Weapon_Type.Shield);
		Application.LoadLevel("Arsenal");
	}
	
	public int getUserLevels (int epi)
	{
			return epi*3;
	}
	
	public int getUserStars (int level)
	{
		// level is a 0-based child index while saved progress is 1-based: index 0 reads level 1 of
		// selectedEpisode.
		return PreferenceManager.GetLevelCompleteStatus(selectedEpisode,level+1);
	}
	
	
	
	 public  GameObject getLevelPanel()
	{
		return LevelPanel;
	}
	
}
