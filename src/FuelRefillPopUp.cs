using UnityEngine;

public class FuelRefillPopUp : MonoBehaviour 
{
	public GameObject fuelFilledPanel;
	public GameObject fuelNotFilledPanel;
	public TextMesh messageText;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	/// <summary>
	/// Only a tank below full shows the refill panel. The message text is set only when there is
	/// still enough fuel to play.
	/// </summary>
	public void load ()
	{
		if(FuelManager.FuelPercentage<1f)
		{
			fuelNotFilledPanel.SetActive(true);
			fuelFilledPanel.SetActive (false);
			
			if(FuelManager.HasEnoughFuelToPlay())
			{
				messageText.text="You have sufficient fuel to play."+System.Environment.NewLine+"You can refill it with 1000 cash"+System.Environment.NewLine+" anytime";
				
			}
		}
		else
		{
			
			fuelNotFilledPanel.SetActive(false);
			fuelFilledPanel.SetActive (true);
		}
		
	}
}
