/*
 * One selection button that serves either a plane or a secondary weapon, depending on whether
 * secondaryType is None. Plane buttons restore their highlight from the saved plane; when pressed,
 * they either select the plane or open the purchase panel through PlaneSelectionHandler. Weapon
 * buttons highlight the saved weapon and report presses to SecondarySelectionHandler.
 */
using UnityEngine;

public class PlaneSelectionButtonHandler : MonoBehaviour
{

    public tk2dSprite bg;
    public PlaneSelectionHandler handler;
    public SecondarySelectionHandler handlerSecondary;
    public string plane;
    public Constant.Player_Secondary_Weapon_Type secondaryType;
    public Constant.PlayerPlane planeId;
    public GameObject AttributeUI;
    public GameObject nextButton;

    // Use this for initialization
    void Start()
    {

        if (secondaryType == Constant.Player_Secondary_Weapon_Type.None)
        {
            Invoke("loadButtonState", 0.3f);
        }
        if (secondaryType != Constant.Player_Secondary_Weapon_Type.None)
        {
            int secondaryWeaponType = PreferenceManager.GetSelectedWeapon();
            // A saved value of 0 leaves the colour as set in the scene and the weapon globals
            // untouched.
            if (secondaryWeaponType != 0)
            {
                if (secondaryWeaponType == (int)secondaryType)
                {
                    bg.color = Color.green;
                    // A matching button also copies its type into Constant, so the saved weapon is
                    // active without a press.
                    Constant.SELECTED_SECONDARY_WEAPON = (int)secondaryType;
                    Constant.secondaryWeaponType = secondaryType;
                }
                else
                {
                    bg.color = Color.white;
                }
            }
        }
    }

    private void loadButtonState()
    {
        if (PreferenceManager.getSelectedPlane() == planeId)
        {
            bg.color = Color.green;
        }
        else
        {
            bg.color = Color.white;
        }
    }

    // Update is called once per frame
    void Update()
    {

    }

    private void onButtonPressed()
    {
        handler.resetAllSpritesColor();
        bg.color = Color.green;
        handler.setSelectedPlane(planeId);
        Constant.PlayerPlane testPlaneId=getTestPlaneId();
        // The trial plane can be selected without being unlocked, but upgrades are switched off
        // for it below.
        if (PreferenceManager.getPlaneUnlockStatus(planeId) || planeId == testPlaneId)
        {
            AttributeUI.SetActive(true);
            nextButton.SetActive(true);
            handler.ClosePurchasePanel();
            // Only an unlocked or trial plane is saved as the selection; a locked one lives only
            // in the handler's currentPlane, for the purchase panel.
            PreferenceManager.setSelectedPlane(planeId);
			restAttribute();
        }
        else
        {
            AttributeUI.SetActive(false);
            nextButton.SetActive(false);
            handler.OpenPurchasePanel();
        }

		if ( planeId==testPlaneId )
		{
			handler.setUpgradeEnable(false);
		}
		else
		{
			handler.setUpgradeEnable(true);
		}


    }

	private void restAttribute()
	{
		for(int i=0;i<AttributeUI.transform.childCount;i++)
		{
			UpgradeAttributeNewFlow upgradeAttributeFlow=AttributeUI.transform.GetChild(i).GetComponent<UpgradeAttributeNewFlow>();
			if ( upgradeAttributeFlow!=null )
			{
				upgradeAttributeFlow.resetAttributeValue();
			}

		}
	}

    private void onButtonPressedSecondary()
    {
        
        handlerSecondary.resetAllSpritesColor();
        bg.color = Color.green;
        handlerSecondary.setPlaneSecondary(secondaryType);
    }

	public static Constant.PlayerPlane getTestPlaneId()
	{
		Constant.PlayerPlane testPlaneId = Constant.PlayerPlane.Heli1;
		// The episode sets the trial plane only on an episode's level 1 with a completion status
		// of 0: episode 3 gives Heli3, and episodes other than 2 to 4 give Heli2. Every other case
		// starts from Heli2.
		if (Constant.CURRENT_LVL == 1 && PreferenceManager.GetLevelCompleteStatus(Constant.CURRENT_EP, Constant.CURRENT_LVL) == 0) {
			switch (Constant.CURRENT_EP) {		
			case 2:
				testPlaneId = Constant.PlayerPlane.Heli2;
				break;
			case 3:
				testPlaneId = Constant.PlayerPlane.Heli3;
				break;
			case 4:
				testPlaneId = Constant.PlayerPlane.Heli4;
				break;
			default:
				testPlaneId = Constant.PlayerPlane.Heli2;
				break;
			}
		} else {
			testPlaneId = Constant.PlayerPlane.Heli2;
		}

		// An already unlocked candidate is replaced by the next plane in enum order that is still
		// locked.
		if (PreferenceManager.getPlaneUnlockStatus (testPlaneId)) {
			testPlaneId=getNextUnlockedPlane(testPlaneId);
		}
		return testPlaneId;

	}
	
	public static Constant.PlayerPlane getNextUnlockedPlane(Constant.PlayerPlane plane)
	{
		// Returns the first plane, from the given one onwards in enum order, whose unlock status
		// is false; with Heli2 unlocked and Heli3 locked, Heli2 gives Heli3.
		if (!PreferenceManager.getPlaneUnlockStatus (plane)) {
			return plane;
		} else {
			return getNextUnlockedPlane(plane+1);
		}
	}

}
