/*
 * Workshop button handlers. They forward category, weapon, slot and extra-slot choices to a
 * WorkshopUIManager, log weapon picks, upgrades and purchases to the main game analytics flow, and
 * start a game. Play completes the workshop tutorial on its first run. Otherwise it checks fuel
 * before going to level selection.
 */
using UnityEngine;

public class WorkshopCallbacks : MonoBehaviour {
	public UIManager _UIManager;
	/// <summary>
	/// Despite its name this field holds the WorkshopUIManager, which receives every weapon and
	/// slot call. The general UIManager is _UIManager.
	/// </summary>
	public WorkshopUIManager UIManager;

	public void OnBombSelected()
	{
		UIManager.SelectOption(WorkshopUIManager.WorkshopOption.BOMB);
	}

	public void OnRocketSelected()
	{
		UIManager.SelectOption(WorkshopUIManager.WorkshopOption.ROCKET);
	}

	public void OnCannonSelected()
	{
		UIManager.SelectOption(WorkshopUIManager.WorkshopOption.CANNON);
	}

	public void OnExtraSlotSelected()
	{
		UIManager.SelectOption(WorkshopUIManager.WorkshopOption.EXTRA_SLOT);
	}

	public void OnYellowCannonClicked()
	{
		Debug.Log("yellow");
		UIManager.SetCannon(WorkshopUIManager.CannonType.YELLOW);

		// Cannon events number the tiers from 1, so yellow, orange, red and blue log SelectCannon1
		// through SelectCannon4.
		GAEventLogger.AppendAndLogEvent(ref GAEventLogger.MainGameFlow, "SelectCannon1");
	}

	public void OnOrangeCannonClicked()
	{
		Debug.Log("orange");
		UIManager.SetCannon(WorkshopUIManager.CannonType.ORANGE);

		GAEventLogger.AppendAndLogEvent(ref GAEventLogger.MainGameFlow, "SelectCannon2");
	}

	public void OnRedCannonClicked()
	{
		Debug.Log("red");
		UIManager.SetCannon(WorkshopUIManager.CannonType.RED);

		GAEventLogger.AppendAndLogEvent(ref GAEventLogger.MainGameFlow, "SelectCannon3");
	}

	public void OnBlueCannonClicked()
	{
		Debug.Log("blue");

		UIManager.SetCannon(WorkshopUIManager.CannonType.BLUE);

		GAEventLogger.AppendAndLogEvent(ref GAEventLogger.MainGameFlow, "SelectCannon4");
	}

	public void OnCannonUpgradeButton()
	{
		// The suffix is the stored cannon index plus one, so index 0 logs UpgradeCannon1. It is
		// read before Upgradecannon runs, so it names the cannon selected at the click.
		GAEventLogger.AppendAndLogEvent(ref GAEventLogger.MainGameFlow, "UpgradeCannon" + (PreferenceManager.GetCannonSelected() + 1));

		UIManager.Upgradecannon();
	}

	public void OnCannonBuyButton(){
		GAEventLogger.AppendAndLogEvent(ref GAEventLogger.MainGameFlow, "Buy");
		UIManager.BuyCannon();
	}

	public void OnStarterRocketClicked()
	{
		Debug.Log("Start");
		UIManager.SetRocket(WorkshopUIManager.RocketType.STARTER);

		// Rocket pod events follow the same 1-based numbering, from starter as 1 to expert as 4.
		GAEventLogger.AppendAndLogEvent(ref GAEventLogger.MainGameFlow, "SelectRocketPod1");
	}

	public void OnIntermediateRocketClicked()
	{
		Debug.Log("Intermediate");
		UIManager.SetRocket(WorkshopUIManager.RocketType.INTERMEDIATE);

		GAEventLogger.AppendAndLogEvent(ref GAEventLogger.MainGameFlow, "SelectRocketPod2");
	}

	public void OnAdvancedRocketClicked()
	{
		Debug.Log("advanced");
		UIManager.SetRocket(WorkshopUIManager.RocketType.ADVANCED);

		GAEventLogger.AppendAndLogEvent(ref GAEventLogger.MainGameFlow, "SelectRocketPod3");
	}

	public void OnExpertRocketClicked()
	{
		Debug.Log("expert");
		UIManager.SetRocket(WorkshopUIManager.RocketType.EXPERT);

		GAEventLogger.AppendAndLogEvent(ref GAEventLogger.MainGameFlow, "SelectRocketPod4");
	}

	public void OnRocketUpgradeButton()
	{
		Debug.Log("rocket upgrade");

		// Same naming as the cannon upgrade: rocket index 2 logs UpgradeRocket3.
		GAEventLogger.AppendAndLogEvent(ref GAEventLogger.MainGameFlow, "UpgradeRocket" + (PreferenceManager.GetRocketSelected() + 1));

		UIManager.UpgradeRocket();
	}

	public void OnRocketBuyButton(){
		Debug.Log("rocket buy");
		GAEventLogger.AppendAndLogEvent(ref GAEventLogger.MainGameFlow, "Buy");
		UIManager.BuyRocket();
	}


	public void OnSmallBombClicked()
	{
		Debug.Log("Small");
		UIManager.SetBomb(WorkshopUIManager.BombType.SMALL);

		// Bomb events are numbered from 1 as well, small through giant.
		GAEventLogger.AppendAndLogEvent(ref GAEventLogger.MainGameFlow, "SelectBomb1");
	}
	
	public void OnMediumBombClicked()
	{
		Debug.Log("medium");
		UIManager.SetBomb(WorkshopUIManager.BombType.MEDIUM);

		GAEventLogger.AppendAndLogEvent(ref GAEventLogger.MainGameFlow, "SelectBomb2");
	}
	
	public void OnLargeBombClicked()
	{
		Debug.Log("large");
		UIManager.SetBomb(WorkshopUIManager.BombType.LARGE);

		GAEventLogger.AppendAndLogEvent(ref GAEventLogger.MainGameFlow, "SelectBomb3");
	}
	
	public void OnGiantBombClicked()
	{
		Debug.Log("giant");
		UIManager.SetBomb(WorkshopUIManager.BombType.GIANT);

		GAEventLogger.AppendAndLogEvent(ref GAEventLogger.MainGameFlow, "SelectBomb4");
	}

	public void OnBombBuyButton()
	{
		GAEventLogger.AppendAndLogEvent(ref GAEventLogger.MainGameFlow, "Buy");
		UIManager.BuyBomb();
	}

	/// <summary>
	/// Slot handlers only write to the debug console and pass the slot along; they send no
	/// analytics event.
	/// </summary>
	public void OnSlot1()
	{
		Debug.Log("1");
		UIManager.SelectSlot(WorkshopUIManager.SlotType.SLOT1);
	}

	public void OnSlot2()
	{
		Debug.Log("2");
		UIManager.SelectSlot(WorkshopUIManager.SlotType.SLOT2);
	}

	public void OnSlot3()
	{
		Debug.Log("3");
		UIManager.SelectSlot(WorkshopUIManager.SlotType.SLOT3);
	}

	public void OnSlot4()
	{
		Debug.Log("4");
		UIManager.SelectSlot(WorkshopUIManager.SlotType.SLOT4);
	}

	public void OnBombSlot(){
		UIManager.SelectRocketBomb(WorkshopUIManager.ExtraSlot.BOMB);
	}

	public void OnRocketSlot(){
		UIManager.SelectRocketBomb(WorkshopUIManager.ExtraSlot.ROCKET);
	}

	public void OnPlay()
	{
		TapdaqAdManagerU4.HideMainmenuCP();
		
		// On the first play after the workshop tutorial, both tutorial flags are saved and the
		// level set to 2 before fuel is spent. Later presses therefore take the normal branch.
		if(!PlayerPreferenceManager.GetHasBeenThroughWorkshopTutorial()){
			PlayerPreferenceManager.SetHasBeenThroughWorkshopTutorial(true);
			PlayerPreferenceManager.SetHasBeenThroughCompleteTutorial(true);
			PreferenceManager.SetLevel(2);

			GAEventLogger.AppendAndLogEvent(ref GAEventLogger.TutorialFlow, "PlayButton", "Splash");

			FuelManager.UseFuel();

			// The flare is looked up by name and may be absent. When found, it slides to local x
			// -65 over 0.2 s after a 0.3 s delay, finishing at 0.5 s, inside the 1 s wait before
			// the scene load.
			GameObject flare = GameObject.Find("Flare");
			if (flare!= null) {
				LeanTween.moveLocalX(flare.gameObject, -65.0f, 0.2f).setDelay(0.3f);
			}

			// Invoke calls LoadEpisode by its string name, so renaming that method silently breaks
			// the delayed load.
			Invoke("LoadEpisode",1.0f);
			GAEventLogger.AppendAndLogEvent(ref GAEventLogger.MainGameFlow, "Play");

		}else{
			GAEventLogger.AppendAndLogEvent(ref GAEventLogger.MainGameFlow, "Play");
			// This branch spends no fuel itself. Without enough fuel the energy warning is shown,
			// reached through FindObjectOfType rather than _UIManager.
			if(!FuelManager.HasEnoughFuelToPlay())
			{
				FindObjectOfType<UIManager>().ShowEnergyWarning();
			}else{
				_UIManager.GotoLevelSelection();
			}
		}
	}

	/// <summary>
	/// Target of the delayed Invoke in OnPlay; it loads the intermediate scene.
	/// </summary>
	public void LoadEpisode(){
		Application.LoadLevel("IntermediateScene");
	}
}
