using UnityEngine;

/// <summary>
/// Shows and hides a screen's panel, calling the hooks of the UIManagerComponents beside this
/// script before and after showing it and before hiding it. Hiding a hidden panel does nothing.
/// The panel may be this object itself; else this object stays active, so that its managers can
/// be found while the panel is hidden.
/// </summary>
public class AppearDisappearScript : MonoBehaviour {
	public GameObject Panel;

	public void Appear()
	{
		UIManagerComponent[] parts = GetComponents<UIManagerComponent>();
		foreach (UIManagerComponent part in parts)
			part.BeforeAppear();
		Panel.SetActive(true);
		foreach (UIManagerComponent part in parts)
			part.OnAppear();
	}

	public void Disappear()
	{
		if (!Panel.activeSelf)
			return;
		foreach (UIManagerComponent part in GetComponents<UIManagerComponent>())
			part.OnDisappear();
		Panel.SetActive(false);
	}
}
