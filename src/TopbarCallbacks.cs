/*
 * Top bar button handlers, most of which first hide the main menu ad placement. The cash and gold
 * buttons reset the IAP store analytics flow before logging its first step, so each visit records
 * a fresh path, then open the matching purchase screen. Energy opens the refill warning, and back
 * returns to the main menu.
 */
using UnityEngine;

// Callbacks of Topbar
public class TopbarCallbacks : MonoBehaviour {
	public UIManager _UIManager;
	public GameObject BackButton;

	public void OnCashAddButtonPressed()
	{
		TapdaqAdManagerU4.HideMainmenuCP();

		GAEventLogger.ResetEventFlow(ref GAEventLogger.IAPStoreFlow);
		GAEventLogger.AppendAndLogEvent(ref GAEventLogger.IAPStoreFlow, "IAPStore");
		_UIManager.GotoCashPurchase();
	}

	public void OnGoldAddButtonPressed()
	{
		TapdaqAdManagerU4.HideMainmenuCP();

		GAEventLogger.ResetEventFlow(ref GAEventLogger.IAPStoreFlow);
		GAEventLogger.AppendAndLogEvent(ref GAEventLogger.IAPStoreFlow, "IAPStore");
		_UIManager.GotoCoinPurchase();
	}

	public void OnEnergyAddButtonPressed()
	{
		TapdaqAdManagerU4.HideMainmenuCP();

		_UIManager.ShowEnergyWarning();
	}

	public void OnBackButtonPressed()
	{
		_UIManager.GotoMainMenu();
	}

	public void OnRefillEnergyPositiveButtonPressed()
	{
		TapdaqAdManagerU4.HideMainmenuCP();

	}

	public void OnRefillEnergyNegativeButtonPressed()
	{
		TapdaqAdManagerU4.HideMainmenuCP();

		_UIManager.GotoMainMenu();
	}

	/// <summary>
	/// Called by the main menu play handler to hide the back button for the first tutorial run.
	/// </summary>
	public void ShowBackButton( bool show)
	{
		BackButton.SetActive(show);
	}
}
