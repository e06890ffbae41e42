/*
 * Drives the soldier's Animator through one integer parameter, "Anim", and remembers the last
 * state set so that a sitting death straight after running becomes a standing death.
 */
using UnityEngine;

public class SoldierAnimScript : MonoBehaviour {

	public const int A_RUN = 0;
	public const int A_IDLE = 1;
	public const int A_FIRE_POSE = 2;
	public const int A_FIRE = 3;
	public const int A_SITIDLE = 4;

	public const int A_DEATHSTANDING = 10;
	public const int A_DEATHSITTING = 11;

	protected Animator animator;

	/// <summary>
	/// Awake runs before OnEnable, so this fire-pose value is replaced by run before any state is
	/// set.
	/// </summary>
	protected int lastAnimState = A_FIRE_POSE;

	// Use this for initialization
	void Awake () {
		animator = GetComponent<Animator>();
		animator.SetInteger("Anim",A_FIRE_POSE);
	}

	public void setAnimState(int state){
		
		if (state == A_DEATHSITTING && lastAnimState == A_RUN)
		{
			// don't sit down dying if standing
			state = A_DEATHSTANDING;
		}

		animator.SetInteger ("Anim", state);
		lastAnimState = state;
	}

	void OnEnable(){
	
		// This reset happens on every enable, so a sitting death requested right after re-enabling
		// plays standing unless another state was set first.
		lastAnimState = SoldierAnimScript.A_RUN;
	}

	// Update is called once per frame
	void Update () {
	}


	void FellDown(){
		// Gives the fallen body a box collider and a rotation-locked rigidbody pushed down by a
		// constant 100-unit force, so it drops and settles without tipping over.
		BoxCollider bc = gameObject.AddComponent<BoxCollider>();
		bc.size = new Vector3(1,0.6f,1);
		bc.center = new Vector3(-0.02f,1.01f,-0.03f);
		Rigidbody rb = gameObject.AddComponent<Rigidbody>();
		rb.freezeRotation = true;
		rigidbody.mass = 0.1f;
		ConstantForce cf = gameObject.AddComponent<ConstantForce>();
		cf.force = new Vector3(0,-100.0f,0);
	}
}
