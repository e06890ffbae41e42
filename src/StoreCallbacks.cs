/*
 * Store button handlers. The four helicopter buttons pass their StoreHeliType to
 * StoreUIManager.SelectHeli. Buy and select log a step to the main game analytics flow, then
 * delegate to StoreUIManager.
 */
using UnityEngine;

public class StoreCallbacks : MonoBehaviour {
	public UIManager _UIManager;
	public StoreUIManager _StoreUIManager;

	// Use this for initialization
	void Start () {
	
	}

	public void OnKawasakiSelected()
	{
		_StoreUIManager.SelectHeli(StoreUIManager.StoreHeliType.KAWASAKI);
	}

	public void OnHindSelected()
	{
		_StoreUIManager.SelectHeli(StoreUIManager.StoreHeliType.HIND);
	}

	public void OnApacheSelected()
	{
		_StoreUIManager.SelectHeli(StoreUIManager.StoreHeliType.APACHE);
	}

	public void OnLittlebirdSelected()
	{
		_StoreUIManager.SelectHeli(StoreUIManager.StoreHeliType.LITTLEBIRD);
	}

	public void OnBuyButtonClicked()
	{
		// The step is logged before Buy runs, whatever Buy then does.
		GAEventLogger.AppendAndLogEvent(ref GAEventLogger.MainGameFlow, "Buy");
		_StoreUIManager.Buy();
	}

	public void OnSelectClicked()
	{
		GAEventLogger.AppendAndLogEvent(ref GAEventLogger.MainGameFlow, "SelectButton");
		_StoreUIManager.Select();
	}
}
