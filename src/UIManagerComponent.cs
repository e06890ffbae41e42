using UnityEngine;

/// <summary>
/// A screen's own part: the screen's AppearDisappearScript calls these hooks as the screen shows
/// and hides. The base does nothing, so an override may call it at any point.
/// </summary>
public class UIManagerComponent : MonoBehaviour {

	public virtual void BeforeAppear()
	{
	}

	public virtual void OnAppear()
	{
	}

	public virtual void OnDisappear()
	{
	}
}
