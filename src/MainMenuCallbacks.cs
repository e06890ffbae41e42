/*
 * Main menu button handlers, each of which first hides the main menu ad placement. Most then log
 * an analytics step and route the UIManager to a screen. The play handler picks its destination
 * from tutorial progress. A player who has not played the gameplay tutorial is sent straight into
 * the intermediate scene. One who has not finished the full tutorial is forced to level one
 * selection, and everyone else goes to the workshop.
 */
using UnityEngine;

public class MainMenuCallbacks : MonoBehaviour {
	public UIManager _UIManager;

	public void OnMainMenuOptionsClicked()
	{
		TapdaqAdManagerU4.HideMainmenuCP();

		GAEventLogger.AppendAndLogEvent(ref GAEventLogger.MainGameFlow, "Settings");
		_UIManager.ShowOptions();
	}
	
	public void OnMainMenuOffersClicked()
	{
		TapdaqAdManagerU4.HideMainmenuCP();
	}
	
	public void OnMainMenuPlayClicked()
	{
		TapdaqAdManagerU4.HideMainmenuCP();

		// Before the scene load, the play button highlight is switched off and the top bar back
		// button hidden.
		if(!FindObjectOfType<MenusTutorialManager>().HasBeenThroughGamePlayTutorial){
			FindObjectOfType<MenusTutorialManager>().PlayButtonEnforcer.SetActive(false);
			_UIManager.Topbar.GetComponentInChildren<TopbarCallbacks>().ShowBackButton( false);

			Application.LoadLevel("IntermediateScene");

			GAEventLogger.AppendAndLogEvent(ref GAEventLogger.TutorialFlow, "MissionsButton", "Splash");

		}else{
			GAEventLogger.AppendAndLogEvent(ref GAEventLogger.MainGameFlow, "Play");
			if(!PlayerPreferenceManager.GetHasBeenThroughCompleteTutorial()){
				FindObjectOfType<MenusTutorialManager>().EnforceLevelOneSelection();	
				_UIManager.GotoLevelSelection();
				return;
			}else{
				GAEventLogger.AppendAndLogEvent(ref GAEventLogger.MainGameFlow, "WorkShop");
				_UIManager.GotoWorkShop(true);
			}
		}
	}
	
	public void OnMainMenuStoreClicked()
	{
		TapdaqAdManagerU4.HideMainmenuCP();

		GAEventLogger.AppendAndLogEvent(ref GAEventLogger.MainGameFlow, "WeaponStore");
		_UIManager.GotoStore();
	}
	
	public void OnMainMenuWorkshopClicked()
	{
		TapdaqAdManagerU4.HideMainmenuCP();

		// The workshop's own play button is hidden when it is entered from here. While the
		// workshop tutorial is pending, its button highlight is turned off and the rocket choice
		// is enforced.
		FindObjectOfType<WorkshopUIManager>().ShowPlayButton( false);
		if(!PlayerPreferenceManager.GetHasBeenThroughWorkshopTutorial()){
			FindObjectOfType<MenusTutorialManager>().WorkshopButtonEnforcer.SetActive(false);
			FindObjectOfType<MenusTutorialManager>().EnforceRocket();
		}

		GAEventLogger.AppendAndLogEvent(ref GAEventLogger.MainGameFlow, "WorkShop");
		_UIManager.GotoWorkshop();
	}
	
}
