/*
 * Moves a pickup down by speed units per second (-200 by default) and destroys it once it falls
 * below y -50. pickUpReceived shows a "+" label naming either the secondary weapon type or the
 * pickup type and lifts it 150 units over 1.5 seconds. It also hides the spinner and fades the
 * label before destroying the pickup.
 */
using UnityEngine;
using System.Collections;

public class PickUpScript : MonoBehaviour {

    public DTO.Pickup mPickUp;
    public float speed = -200;
	void Start () {
	
	}

    private void Update()
    {
        if (transform.position.y < -50)
        {
            Destroy(gameObject);
        }
        transform.Translate(0, speed * Time.deltaTime, 0);
    }

    public void pickUpReceived()
    {
        GameObject pickUpText = transform.FindChild("PickUpText").gameObject;
        pickUpText.GetComponent<TextMesh>().text = "+" + (mPickUp.isSecondaryWeaponUpgrade ? mPickUp.mSecondaryWeaponType.ToString() : mPickUp.mType.ToString());
        pickUpText.SetActive(true);
        LeanTween.moveY(pickUpText , pickUpText.transform.position.y + 150 , 1.5f);
        StartCoroutine(fadeOutText(pickUpText.GetComponent<TextMesh>()));
        transform.FindChild("spinner").gameObject.SetActive(false);
    }

    private IEnumerator fadeOutText( TextMesh txt )
    {
        yield return new WaitForSeconds(.5f);
        Color c = txt.color;
        while ( c.a > 0)
        {
            // Alpha drops by 0.1 every 0.05 seconds, so from full opacity the fade takes about
            // half a second after the initial 0.5-second wait.
            c = new Color( c.r , c.g , c.b , c.a - 0.1f);
            txt.color = c;
            yield return new WaitForSeconds(.05f);
        }
        Destroy(gameObject);
    }

}
