/*
 * A store variant that can open an in-app purchase screen over the plane selection view. While
 * that screen is open, it refreshes the cash and coins displays whenever the screen raises
 * UpdateCashAndCoins. Its Start only fills the two text fields.
 */
using UnityEngine;

public class StoreUpgradeFlow:StoreMain {

	public InAppScreenHandler inAppScreen;
	public PlaneSelectionHandler planeSelection;
	public Vector3 inAppPosition;
	
	void Start () {
		cashText.text = PreferenceManager.GetCash().ToString();
		coinsText.text = PreferenceManager.GetCoins().ToString();
	}
	/// <summary>
	/// Declared with new, it hides StoreMain.updateCash, so calls made through a StoreMain
	/// reference run the base version instead.
	/// </summary>
	public new void updateCash()
	{
		Constant.AnimateText(this,cashText,int.Parse(cashText.text),PreferenceManager.GetCash(),0.5f);
	}
	
	public new void updateCoins()
	{   
		Constant.AnimateText(this,coinsText,int.Parse(coinsText.text),PreferenceManager.GetCoins(),0.5f);
	}
	/// <summary>
	/// Subscribes to UpdateCashAndCoins on every call; BackButtonPressed removes the handler again.
	/// </summary>
	public void showInappScreen ()
	{
		inAppScreen.transform.localPosition = inAppPosition;
		inAppScreen.UpdateCashAndCoins+=updateCashAndCoins;
		inAppScreen.gameObject.SetActive(true);
		planeSelection.camera.gameObject.SetActive(false);
	}
	
	void updateCashAndCoins()
	{
		updateCash();
		updateCoins();
	}
	
	void BackButtonPressed()
	{
		inAppScreen.gameObject.SetActive(false);
		inAppScreen.UpdateCashAndCoins-=updateCashAndCoins;
		// Lets the arsenal root refresh its own cash display by message. The plane camera comes
		// back unless that root is in its Launch view.
		planeSelection.transform.parent.SendMessage("updateCash");
		
		if(planeSelection.transform.parent.gameObject.GetComponent<ArsenalHandler>().currentView != ArsenalHandler.StoreView.Launch)
			planeSelection.camera.gameObject.SetActive(true);
	}
}
