/*
 * On appearing, it activates only the helicopter model whose array index equals the saved selected
 * helicopter and hides the rest. It then puts the workshop into its helicopter view.
 */
using UnityEngine;

public class MainMenuUIManager : UIManagerComponent {
	public WorkshopUIManager _WorkshopUIManager;
	public GameObject[] Helis;
	
	public override void OnAppear()
	{
		base.OnAppear();

		for ( int i = 0 ; i < Helis.Length; i++)
		{
			if ( i == (int)PlayerPreferenceManager.GetSelectedHelicopter() ){
				Helis[i].SetActive(true);
			}
			else {
				Helis[i].SetActive(false);
			}
		}

		_WorkshopUIManager.HeliView();
	}

	public override void OnDisappear()
	{
		base.OnDisappear();
	}
}
