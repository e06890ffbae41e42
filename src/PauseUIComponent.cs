/*
 * Shows and hides the pause UI by switching its GameObject around the base UIManagerComponent
 * hooks: it is activated before and at appear, and deactivated after the base disappear logic
 * runs.
 */
using UnityEngine;

public class PauseUIComponent : UIManagerComponent {
	
#region UIManagerComponent implementation
	
	public override void BeforeAppear ()
	{

		base.BeforeAppear ();
		this.gameObject.SetActive(true);
	}
	
	public override void OnAppear ()
	{
		
		this.gameObject.SetActive(true);
		base.OnAppear ();
	}
	
	public override void OnDisappear ()
	{
		base.OnDisappear ();
		this.gameObject.SetActive(false);
	}
#endregion

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
