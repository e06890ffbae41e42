using UnityEngine;

/// <summary>
/// The 3D copter mission's part of the HUD: its radar, which the HUD hides when the mission ends.
/// </summary>
public class Copter3DHUDHandler : MonoBehaviour {

	public GameObject radar;
}
