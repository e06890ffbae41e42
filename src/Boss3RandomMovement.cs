/*
 * Moves this object through the child transforms of source in one of two ways: as a single iTween
 * path that Update advances every frame, or one child at a time with iTween.MoveTo tweens whose
 * oncomplete calls Move again. Start runs customStart, either at once or after startDelay.
 * customStart may snap to the first child and then calls Move. Move checks the boss flag on
 * eventsTarget and then starts the MoveToNextPoint coroutine. The field i is shared by customStart
 * and the point-by-point mode. At the end, the movement either restarts (loop) or calls
 * onMovementEnded.
 */
using UnityEngine;
using System.Collections;

public class Boss3RandomMovement : MonoBehaviour {
	public GameObject source;
	
	public bool loop;
	/// <summary>
	/// Index of the next child to move to; customStart moves it past child i after snapping there.
	/// </summary>
	public int i;
	public float time = 5f;
	public float delay = 1f;
	public GameObject eventsTarget;
	/// <summary>
	/// True only until the first Move, so that first call does not send OnTriggerBoss.
	/// </summary>
	public bool started = true;
	public iTween.EaseType EaseType = iTween.EaseType.linear;
	
	public bool useSourceAsPath;
	public bool rotateWithPath;
	public float rotationOffset = 0;
	private bool isOnPath = false;
	/// <summary>
	/// Fraction of the path already travelled; it reaches 1 after time seconds.
	/// </summary>
	private float currentPathPercentage = 0;
	private Transform[] path;
	private int pathSize;
	/// <summary>
	/// Largest turn in degrees per second while rotateWithPath is on.
	/// </summary>
	public float rotationTolerance = 180;
	
	public bool startFromFirstPoint = true;
	public bool StartDelayEnabled = false;
	public float startDelay = 0f;
	
	/// <summary>
	/// Heading in degrees from the previous frame, used as the start point for the limited turn.
	/// </summary>
	private float lastAngle;
	
	// Use this for initialization
	void Start () {
		if(StartDelayEnabled){
			Invoke("customStart", startDelay);
		}
		else{
			customStart();
		}	
	}
	
	public void customStart(){
		if(startFromFirstPoint){
			transform.localPosition = source.transform.GetChild(i).localPosition;
			i++;
		}
		Move();
	}
	
	void Update(){
		if(isOnPath){
			if(currentPathPercentage <= 1){
				// Advances by 1/time per second; with time 5 that is 0.2 per second, so one lap
				// takes 5 seconds.
				currentPathPercentage += 1 / time * Time.deltaTime;
				iTween.PutOnPath (gameObject,path,currentPathPercentage);
				
				if(rotateWithPath){
					// Aims from the path node at the current fraction; with pathSize 5 and
					// fraction 0.6, (int)(0.6*4) gives node 2. The angle is treated as radians.
					float angle = Constant.getAngle(path[(int)(currentPathPercentage*(pathSize-1))].position, transform.position);
					// Turns at most rotationTolerance degrees per second.
					float heading = Mathf.MoveTowardsAngle(lastAngle, angle * Mathf.Rad2Deg, rotationTolerance * Time.deltaTime);
					transform.localRotation = Quaternion.Euler(0,0,heading + rotationOffset);
					lastAngle = heading;
				}
			}
			else{
				if(loop){
					// When looping, the fraction resets without calling onMovementEnded.
					currentPathPercentage = 0;	
				}
				else{
					isOnPath = false;
					onMovementEnded();
				}
			}
		}
	}
	
	void calculateStartingRotation(){
		// Sets the heading directly, with no turn limit, so Update's first limited turn starts
		// from it.
		float angle = Constant.getAngle(path[(int)(currentPathPercentage*(pathSize-1))].position, transform.position);
		float heading = Mathf.Rad2Deg * angle;
		transform.localRotation = Quaternion.Euler(0,0,heading + rotationOffset);
		lastAngle = heading;
	}
	
	public void Move(){
		// Move also runs as the iTween oncomplete, so every call after the first sends
		// OnTriggerBoss, and sendEvent only sends it when loop is set.
		if(!started){
			sendEvent("OnTriggerBoss");
		}
		else{
			started = false;
		}
		
		#region
		//Movement control link with Boss components (BossScript, Boss2Script and Boss3Script)
		if(eventsTarget != null){
			if(eventsTarget.GetComponent<BossScript>() != null){
				if(eventsTarget.GetComponent<BossScript>().isBoss){
					StartCoroutine(MoveToNextPoint());	
				}
				else{
					// A non-boss target disables this component, so no movement coroutine starts.
					this.enabled = false;
				}			
			}
			else if(eventsTarget.GetComponent<Boss2Script>() != null){
				if(eventsTarget.GetComponent<Boss2Script>().isBoss){
					StartCoroutine(MoveToNextPoint());	
				}
				else{
					this.enabled = false;
				}			
			}
			else if(eventsTarget.GetComponent<Boss3Script>() != null){
				if(eventsTarget.GetComponent<Boss3Script>().isBoss){
					StartCoroutine(MoveToNextPoint());	
				}
				else{
					this.enabled = false;
				}			
			}
		}
		else{
			StartCoroutine(MoveToNextPoint());	
		}
		#endregion
	}
	
	protected virtual void onMovementEnded(){
		gameObject.SendMessage("AnimationEnded");
	}
	
	void sendEvent(string eventMessage){
		if(eventsTarget != null && loop){
			eventsTarget.SendMessage(eventMessage);
		}
	} 
	
	IEnumerator MoveToNextPoint ()	{
		if(useSourceAsPath){
			if(loop){
				// A looping path gets one extra slot, which repeats child 0 and closes the loop.
				pathSize = source.transform.childCount +1;
				path = new Transform[pathSize];
			}
			else{
				pathSize = source.transform.childCount;
				path = new Transform[pathSize];
			}
			
			for (int i=0; i < source.transform.childCount; i++){
				path[i] = source.transform.GetChild(i);
			}
			
			if(loop){
				path[source.transform.childCount] = source.transform.GetChild (0);
			}
			
			calculateStartingRotation();
			isOnPath = true;
		}
		else{
			if(i < source.transform.childCount){
				// The first point waits only one fixed update; later points wait delay seconds.
				if(i != 0){
					yield return new WaitForSeconds (delay);	
				}
				else{
					yield return new WaitForFixedUpdate();
				}
				
				Hashtable hash = new Hashtable();
				hash.Add("position",source.transform.GetChild(i).position);
				hash.Add("time",time);
				hash.Add("easetype",EaseType);
				// Calling Move on completion chains the points: each finished tween starts the
				// coroutine for the next child.
				hash.Add("oncomplete","Move");
				hash.Add("islocal",true);
				iTween.MoveTo(gameObject, hash);
				i++;
			}
			else{
				if(loop){
					yield return new WaitForSeconds (delay);
					// Resets i so the next Move begins again at child 0.
					i = 0;
					Move();	
				}
				else{
					onMovementEnded();
				}
			}
		}
	}
}
