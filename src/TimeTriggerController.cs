using UnityEngine;

/// <summary>
/// Fires a gun in bursts; Boss5PartCollosion removes it when the part blows up and
/// EnemyLevelControllerForTracker switches it off on levels 1 and 2.
/// </summary>
public class TimeTriggerController : MonoBehaviour
{
}
