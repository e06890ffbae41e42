/*
 * Drives the plane selection screen. It keeps the plane under view in currentPlane, shows its
 * sprite on two tk2dSprites and sets the preview Cannon to that plane's bullet pattern. It also
 * manages the purchase panel, the upgrade blocker and the in-app store.
 * PlaneSelectionButtonHandler calls setSelectedPlane and then OpenPurchasePanel or
 * ClosePurchasePanel. A successful purchase presses the plane's button again through SendMessage,
 * so the normal selection path runs.
 */
using UnityEngine;
using System.Collections;

public class PlaneSelectionHandler : MonoBehaviour
{

    public GameObject camera;
    public tk2dSprite[] buttons;
    public tk2dSprite plane;
    public tk2dSprite plane2;
    public TextMesh price;
    public GameObject unlockUI;
    public GameObject inAppScreen;
    public Vector3 inAppScreenLocalPostion;
    private Constant.PlayerPlane currentPlane;
    public GameObject disableUpgrades;
    public GameObject trialJetPopUp;

    // Use this for initialization
    void Start()
    {
        currentPlane = PreferenceManager.getSelectedPlane();
        // A saved plane that is not unlocked is replaced by Heli1 before anything is shown.
        if(!PreferenceManager.getPlaneUnlockStatus(currentPlane)) {
            PreferenceManager.setSelectedPlane(Constant.PlayerPlane.Heli1);
        }
        currentPlane = PreferenceManager.getSelectedPlane();
        setPlaneSprite(currentPlane);
    }
    public void trialJetPopupOkButtonPressed()
    {
        trialJetPopUp.SetActive(false);
    }

    public void setUpgradeEnable(bool state)
    {
        // The blocker object is active while upgrades are disabled, hence the negation.
        disableUpgrades.SetActive(!state);
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void EnableCamera()
    {
        StartCoroutine(enableAfterDelay());
    }

    IEnumerator enableAfterDelay()
    {
        yield return new WaitForSeconds(1);
        camera.SetActive(true);
    }


    public void resetAllSpritesColor()
    {
        foreach (tk2dSprite button in buttons)
        {
            button.color = Color.white;
        }
    }

    public void setSelectedPlane(Constant.PlayerPlane selectedPlane)
    {
        currentPlane = selectedPlane;
        setPlaneSprite(selectedPlane);
        StartCoroutine(resetPlane());
    }

    /// <summary>
    /// Deactivating the plane for one frame and then reactivating it makes Unity run its OnDisable
    /// and OnEnable handlers again.
    /// </summary>
    IEnumerator resetPlane()
    {
        plane.gameObject.SetActive(false);
        yield return null;
        plane.gameObject.SetActive(true);
    }

    private void setPlaneSprite(Constant.PlayerPlane selectedPlane)
    {
        string planeSpriteName = PlayerEntity.GetPlaneSpriteName(selectedPlane);
        plane.SetSprite(planeSpriteName);
        plane2.SetSprite(planeSpriteName);

        // The child is looked up by the name Canon; the fields set below change how the preview
        // fires.
        Cannon cannon = plane.transform.FindChild("Canon").GetComponent<Cannon>();
        switch (selectedPlane)
        {
            case Constant.PlayerPlane.Heli1:
                cannon.mBulletPattern = Constant.Bullet_Pattern.STRAIGHT;
                cannon.angleOfFire = 90;
                cannon.BulletSprite = Constant.BulletSprite.LaserShotGreen;
                break;
            case Constant.PlayerPlane.Heli2:
                cannon.mBulletPattern = Constant.Bullet_Pattern.CIRCULAR;
                cannon.angleOfFire = 90;
                cannon.CircularArcAngle = 40;
                cannon.BulletSprite = Constant.BulletSprite.Fire1;
                break;

            case Constant.PlayerPlane.Heli3:
                cannon.mBulletPattern = Constant.Bullet_Pattern.WAVE;
                cannon.angleOfFire = 84;
                cannon.spiralOrWaveRotationSpeed = 3;
                cannon.waveMagnitude = 3;
                // The wave pattern also has the cannon's wave count reset.
                cannon.resetWaveCurrentCount();
                cannon.BulletSprite = Constant.BulletSprite.LaserShotGreen;
                break;

            case Constant.PlayerPlane.Heli4:
                cannon.mBulletPattern = Constant.Bullet_Pattern.CIRCULAR;
                cannon.angleOfFire = 90;
                cannon.CircularArcAngle = 10;
                cannon.BulletSprite = Constant.BulletSprite.Boss10Fire2;
                break;
            default:
                cannon.mBulletPattern = Constant.Bullet_Pattern.STRAIGHT;
                cannon.angleOfFire = 90;
                cannon.BulletSprite = Constant.BulletSprite.LaserShotGreen;
                break;
        }
    }

    private void PlanePurchaseClicked()
    {
        // Cash must exceed the price: with a price of 100 and exactly 100 cash, the in-app store
        // opens instead.
        if (PreferenceManager.GetCash() > Constant.getPlaneUnlockPrice(currentPlane))
        {
            PreferenceManager.addCash(-1 * Constant.getPlaneUnlockPrice(currentPlane));
            PreferenceManager.setPlaneUnlockStatus(currentPlane);
            if (currentPlane == Constant.PlayerPlane.Heli2)
            {
                // Relies on buttons[1] to buttons[3] being the Heli2 to Heli4 buttons; pressing
                // one again now takes the unlocked branch and saves the plane.
                buttons[1].SendMessage("onButtonPressed");
            }
            else if (currentPlane == Constant.PlayerPlane.Heli3)
            {
                buttons[2].SendMessage("onButtonPressed");
            }
            else if (currentPlane == Constant.PlayerPlane.Heli4)
            {
                buttons[3].SendMessage("onButtonPressed");
            }
            // The parent gets updateCash so the shown balance follows the deduction.
            transform.parent.SendMessage("updateCash");
           
        }
        else
        {
            bringInAppScreen();
            camera.SetActive(false);
        }
    }

    protected void bringInAppScreen()
    {
        // The store starts 500 units left of its resting position and slides in over 0.5 seconds
        // with an overshooting ease.
        inAppScreen.transform.localPosition = new Vector3(inAppScreenLocalPostion.x - 500, inAppScreenLocalPostion.y, inAppScreenLocalPostion.z);
        inAppScreen.SetActive(true);
        LeanTween.moveLocal(inAppScreen, inAppScreenLocalPostion, 0.5f).setEase(LeanTweenType.easeOutBack);
    }

    public void OpenPurchasePanel()
    {
        unlockUI.SetActive(true);
        // The price is that of currentPlane, so setSelectedPlane must be called first.
        price.text = Constant.getPlaneUnlockPrice(currentPlane).ToString();
    }


    public void ClosePurchasePanel()
    {
        unlockUI.SetActive(false);
    }
}
