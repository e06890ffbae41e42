using UnityEngine;

/// <summary>
/// A fire button; only the type of LevelActivationScript's RocketButtonDummy.
/// </summary>
public class FireCannonsOnButtonPress : MonoBehaviour
{
}
