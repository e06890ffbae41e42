/*
 * Rotates the turret toward the player, ignoring Z in both positions. On sea levels it eases
 * toward the player each frame. Elsewhere it sweeps from a saved start rotation over a per-level
 * turn period.
 */
using UnityEngine;
using AssemblyCSharp;

public class TurretPivot : MonoBehaviour {
    
    PlayerEntity Player;
    Quaternion InitialRotation;

    /// <summary>
    /// Tick counts seconds into the current turn, and starting it equal to Clock makes the first
    /// Update save a start rotation.
    /// </summary>
    float Clock = 5.0f;
    float Tick = 5.0f;

	// Use this for initialization
	void Start () {

        Player = FindObjectOfType<PlayerEntity>();
        float level = Constant.CURRENT_LVL;

        // Levels 1–9 take 12 s per turn, 10–19 take 8 s, all others 4 s.
        if(0 < level && level < 10 )
        {
            Clock = Tick = 12;
        }
        else if( 10 <= level && level < 20 )
        {
            Clock = Tick = 8 ;
        }
        else
        {
            Clock = Tick = 4;
        }

	}
	
	// Update is called once per frame
	void Update () {
		// Once a turn's period has elapsed, the current rotation becomes the start of the next
		// sweep.
		if(Tick >= Clock) 
        {
            Tick = 0;
            InitialRotation = transform.rotation;
        }

        if (Constant.IsSeaLevel)
        {
            Vector3 Direction = Player.transform.position.SetZ(0) - transform.position.SetZ(0);
            Quaternion Target = Quaternion.LookRotation(Direction);

            // This path eases by deltaTime from the current rotation and does not use the turn
            // period.
            transform.rotation = Quaternion.Lerp(transform.rotation, Target, Time.deltaTime);
        }
        else
        {

            Vector3 Direction = Player.transform.position.SetZ(0) - transform.position.SetZ(0);
            Quaternion Target = Quaternion.LookRotation(Direction, transform.up);

            // Tick doubles as the progress fraction. For example, with Clock 8, after 2 s the
            // turret is a quarter of the way from InitialRotation to the target.
            transform.rotation = Quaternion.Lerp(InitialRotation, Target, (Tick += Time.deltaTime) / Clock);
        }
	}
}
