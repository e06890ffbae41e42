using UnityEngine;

/// <summary>
/// Turns a boss's gun; Boss5PartCollosion switches it off when the part blows up.
/// </summary>
public class GunRotationScript : MonoBehaviour
{
}
