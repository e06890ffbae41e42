using UnityEngine;

public class FuelRefillPopUp : MonoBehaviour 
{
	public GameObject fuelFilledPanel;
	public GameObject fuelNotFilledPanel;
	public TextMesh messageText;
	string notEnoughFuelMessage;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	/// <summary>
	/// Only a tank below full shows the refill panel. With enough fuel to play its message says so;
	/// without, the message the popup first held comes back.
	/// </summary>
	public void load ()
	{
		if(notEnoughFuelMessage==null)
			notEnoughFuelMessage=messageText.text;
		if(FuelManager.FuelPercentage<1f)
		{
			fuelNotFilledPanel.SetActive(true);
			fuelFilledPanel.SetActive (false);
			
			if(FuelManager.HasEnoughFuelToPlay())
			{
				messageText.text="You have sufficient fuel to play."+System.Environment.NewLine+"You can refill it with 1000 cash"+System.Environment.NewLine+" anytime";
				
			}
			else
				messageText.text=notEnoughFuelMessage;
		}
		else
		{
			
			fuelNotFilledPanel.SetActive(false);
			fuelFilledPanel.SetActive (true);
		}
		
	}
}
