using UnityEngine;

/// <summary>
/// The gameplay tutorial's object in a joystick mission, which LevelActivationScript holds; it
/// asks nothing of it.
/// </summary>
public class GamePlayTutorialManager : MonoBehaviour {
}
