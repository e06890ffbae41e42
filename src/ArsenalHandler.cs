/*
 * Drives a three-step store screen, PlaneSelect, then BuyWeapon, then Launch, with currentView as
 * the only state and the Next and Back buttons as the inputs. Each step change slides mainCamera
 * 480 units along x with iTween and turns the plane or secondary handler's camera on or off. From
 * Launch, a player who has done the tutorial spends fuel and loads the intermediate scene, or sees
 * the refill popup if fuel is short; a player who has not is sent to the tutorial. Start restores
 * the saved secondary weapon and can jump straight to the weapon step when a static flag asks for
 * it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ArsenalHandler : MonoBehaviour
{
    public PlaneSelectionHandler planeHandler;
    public SecondarySelectionHandler secondaryHandler;
    public GameObject mainCamera;
    public TextMesh cashText;
    public TextMesh coinText;
    public StoreView currentView;
    public GameObject refillPopup;

    AsyncOperation async;

    public static Constant.Player_Secondary_Weapon_Type selectedSecondaryType = Constant.Player_Secondary_Weapon_Type.RocketI;

    public enum StoreView
    {
        PlaneSelect, BuyWeapon, Launch
    }

    // Use this for initialization
    void Start()
    {
        int weaponId = PreferenceManager.GetSelectedWeapon();
        // A stored weapon id of 0 is mapped to type value 1, so there is always a secondary weapon
        // to show.
        secondaryHandler.setPlaneSecondary((Constant.Player_Secondary_Weapon_Type)(weaponId == 0 ? 1 : weaponId));
		// The flag is cleared before use, so the jump to the weapon step happens once per request;
		// from PlaneSelect a single Next call moves to BuyWeapon.
		if (Constant.showWeaponMenuInArsenal) {
			Constant.showWeaponMenuInArsenal = false;
			NextButtonPressed ();		
		}
    }

    // Update is called once per frame
    void Update()
    {
    }

    IEnumerator load()
    {
        if (!PreferenceManager.getHasTutorialPlayed())
        {
            async = Application.LoadLevelAsync("TutorialScene");
        }
        else
        {
            print("Current level : " + Constant.CURRENT_EP);
            async = Application.LoadLevelAsync("SceneEp" + Constant.CURRENT_EP);
        }
        // With activation held back, the scene loads in the background but does not replace this
        // one until allowSceneActivation is set to true.
        async.allowSceneActivation = false;
        yield return async;
    }

    public void NextButtonPressed()
    {
        switch (currentView)
        {
            case StoreView.PlaneSelect:
                onPlaneSelected();
                break;
            case StoreView.BuyWeapon:
                onWeaponViewFinished();
                break;
            case StoreView.Launch:
                // A player who has not done the tutorial goes to it without any fuel check or fuel
                // use.
                if (PreferenceManager.getHasTutorialPlayed())
                {
                    if (FuelManager.HasEnoughFuelToPlay())
                    {
                        // Fuel is spent before the scene change is requested.
                        FuelManager.UseFuel();
                        Application.LoadLevel(GameData.Scene.SceneIntermediate);
                    }
                    else
                    {
                        // The popup's content is loaded before it is shown, and then it gets a
                        // one-second punch in scale.
                        refillPopup.GetComponent<FuelRefillPopUp>().load();
                        refillPopup.SetActive(true);
                        iTween.PunchScale(refillPopup, new Vector3(1.05f, 1.05f, 1), 1);
                    }
                }
                else
                {
                    Application.LoadLevel(GameData.Scene.SceneTutorial);
                }
                break;
        }
    }

    public void BackButtonPressed()
    {
        switch (currentView)
        {
            case StoreView.PlaneSelect:
                Constant.ShowLevelsOnMain = true;
                Application.LoadLevel(GameData.Scene.SceneUIMain);
                break;
            case StoreView.BuyWeapon:
                backFromWeaponView();
                break;
		case StoreView.Launch:
			backFromLaunchView();
                break;
        }
    }

    private void onPlaneSelected()
    {
        planeHandler.camera.gameObject.SetActive(false);
        // MoveBy is relative, so each forward step adds 480 to x and each backward step takes 480
        // away; for example, PlaneSelect to BuyWeapon to Launch leaves the camera 960 units right
        // of where it started.
        iTween.MoveBy(mainCamera, new Vector3(480, 0, 0), 1f);
        currentView = StoreView.BuyWeapon;
        secondaryHandler.EnableCamera();
    }

    private void backFromUpgradeView()
    {
        iTween.MoveBy(mainCamera, new Vector3(-480, 0, 0), 1f);
        planeHandler.EnableCamera();
        currentView = StoreView.PlaneSelect;
    }

    private void onUpgradeFinished()
    {
        iTween.MoveBy(mainCamera, new Vector3(480, 0, 0), 1f);
        currentView = StoreView.BuyWeapon;
    }

    private void backFromWeaponView()
    {
        planeHandler.camera.gameObject.SetActive(false);
        iTween.MoveBy(mainCamera, new Vector3(-480, 0, 0), 1f);
        currentView = StoreView.PlaneSelect;
        planeHandler.EnableCamera();
    }

    private void onWeaponViewFinished()
    {
        planeHandler.camera.gameObject.SetActive(false);
        iTween.MoveBy(mainCamera, new Vector3(480, 0, 0), 1f);
        currentView = StoreView.Launch;
    }

    private void backFromLaunchView()
    {
        secondaryHandler.EnableCamera();
        iTween.MoveBy(mainCamera, new Vector3(-480, 0, 0), 1f);
        currentView = StoreView.BuyWeapon;
    }

    private void onSecondarySelected()
    {
        // If the weapon is already owned (count above 0), it is selected and written to both the
        // saved preferences and the Constant fields. Otherwise the secondary handler runs the
        // purchase and the cash display is refreshed.
        if (PreferenceManager.GetWeaponBought(selectedSecondaryType) > 0)
        {
            PreferenceManager.SetSelectedWeapon((int)selectedSecondaryType);
            Constant.SELECTED_SECONDARY_WEAPON = (int)selectedSecondaryType;
            Constant.secondaryWeaponType = selectedSecondaryType;
            secondaryHandler.selectedIcon.SetActive(true);
        }
        else
        {
            secondaryHandler.BuyWeapon(selectedSecondaryType);

            updateCash();
        }
    }

    public void updateCash()
    {
        // Counts up or down from the number shown to the stored cash over 0.5 seconds; cashText
        // must hold a plain integer, because int.Parse throws otherwise.
        Constant.AnimateText(this, cashText, int.Parse(cashText.text), PreferenceManager.GetCash(), 0.5f);
    }

    public void updateCoins()
    {
        Constant.AnimateText(this, coinText, int.Parse(coinText.text), PreferenceManager.GetCoins(), 0.5f);
    }

    void onRefillPressed()
    {
        refillPopup.GetComponent<FuelRefillPopUp>().load();
        refillPopup.SetActive(true);
        iTween.PunchScale(refillPopup, new Vector3(1.05f, 1.05f, 1), 1);
    }

    void onPopupClosePressed()
    {
        refillPopup.SetActive(false);
    }
}
