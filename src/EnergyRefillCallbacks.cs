/*
 * Energy refill dialog. Every frame it rewrites its message from FuelManager's remaining refill
 * time and hides the refill button once fuel is above half. Its buttons either spend gold to fill
 * fuel and return to the main menu, or open a gold purchase for the shortfall.
 */
using UnityEngine;

public class EnergyRefillCallbacks : MonoBehaviour {
	public UIManager _UIManager;
	public TextMesh EnergyRefillStatement;
	public tk2dButton PositiveButton;
	public tk2dButton NegativeButton;

	public int EnergyRefillValue = 10;

	// Use this for initialization
	void Start () {
		EnergyRefillStatement.text = string.Format("Flight requires energy, Your energy will refill\nautomatically in {0} mins.", (int)(FuelManager.RemainingSeconds / 60.0f));
	}
	
	// Update is called once per frame
	void Update () {
		// Above 0.5 the dialog shows a full-energy message instead. Otherwise it counts down in
		// whole minutes and switches to seconds below one minute, so 90 s shows 1 min and 45 s
		// shows 45 seconds.
		if(FuelManager.FuelPercentage >0.5f){
			EnergyRefillStatement.text = string.Format("You already have enough energy to continue!");
			PositiveButton.gameObject.SetActive(false);
			return;
		}
		else{
			EnergyRefillStatement.text = string.Format("Flight requires energy, Your energy will refill\nautomatically in {0} mins.", (int)(FuelManager.RemainingSeconds / 60.0f));
			if(FuelManager.RemainingSeconds <60.0f){
				EnergyRefillStatement.text = string.Format("Flight requires energy, Your energy will refill\nautomatically in {0} seconds.", (int)(FuelManager.RemainingSeconds));
			}
			PositiveButton.gameObject.SetActive(true);

		}
	}

	public void OnPositiveButton()
	{
		GAEventLogger.AppendAndLogEvent(ref GAEventLogger.MainGameFlow, "RefillNow");
		if(PlayerPreferenceManager.GetGold() < EnergyRefillValue){
			GAEventLogger.AppendAndLogEvent(ref GAEventLogger.MainGameFlow, "Fail");
			GAEventLogger.AppendAndLogEvent(ref GAEventLogger.MainGameFlow, "IAPStore");
			// Only the missing gold is requested: with 4 gold and a cost of 10 it asks for 6.
			InAppHandler.PurchaseCurrency(EnergyRefillValue - PlayerPreferenceManager.GetGold(), InAppHandler.Currency.GOLD);
			return;
		}

		// Fuel is filled before the gold is deducted, and both happen only after the balance check
		// above.
		FuelManager.FillFuel();
		_UIManager.GotoMainMenu();
		PlayerPreferenceManager.AddGold(-1 * EnergyRefillValue);

		GAEventLogger.AppendAndLogEvent(ref GAEventLogger.MainGameFlow, "Success");
	}

	public void OnNegativeButton()
	{
		GAEventLogger.AppendAndLogEvent(ref GAEventLogger.MainGameFlow, "Cancel");
		_UIManager.GotoMainMenu();
	}
}
