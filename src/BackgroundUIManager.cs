/*
 * Panel component whose appear and disappear hooks simply defer to UIManagerComponent.
 */
using UnityEngine;

public class BackgroundUIManager : UIManagerComponent {
	
	public override void OnAppear()
	{
		base.OnAppear();
	}

	public override void OnDisappear()
	{
		base.OnDisappear();
	}
}
