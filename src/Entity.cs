/*
 * Holds movement speeds and an alive flag for a game object, with helpers that set or shift its
 * local position and z rotation while keeping the other axes as they are.
 */
using UnityEngine;
public class Entity : MonoBehaviour {
	
	private float speedX;
	private float speedY;
	private int spriteId;
	private bool isAlive;
	
	public Vector2 minPosLimits;
	public Vector2 maxPosLimits;
	
	protected void Start () {
	}

	public void die(){
		isAlive = false;

	}
	public void setAlive(){
		isAlive = true;
	}
	
	public void setRotation(float pAngle){
		
		Vector3 t = gameObject.transform.localEulerAngles;
		gameObject.transform.localEulerAngles=new Vector3 (t.x, t.y, pAngle);
	}
	
	public void setPosition(float pX, float pY){
		
		Vector3 t = gameObject.transform.localPosition;
		gameObject.transform.localPosition=new Vector3 (pX, pY, t.z);
	}
	
	/// <summary>
	/// Adds pX and pY to the local position as a displacement: (2, 3) moved by (1, -1) becomes (3,
	/// 2), with z unchanged.
	/// </summary>
	public void setMovementTemp(float pX, float pY){
		
		Vector3 t = gameObject.transform.localPosition;
		float x = t.x + pX;
		float y = t.y + pY;
		gameObject.transform.localPosition=new Vector3 (x, y, t.z);
	}
	
	/// <summary>
	/// True when the world position leaves the rectangle between minPosLimits and maxPosLimits on
	/// either axis; a point on an edge counts as inside. It is virtual, so subclasses can override
	/// it.
	/// </summary>
	public virtual bool isOutOfBound(){
		Vector3 t = gameObject.transform.position;
		
		if (t.x < minPosLimits.x || t.x > maxPosLimits.x || t.y > maxPosLimits.y || t.y < minPosLimits.y)
			return true;
		return false;
		
	}
	
	/// <summary>
	/// Only world y is checked, and anything below zero counts as out.
	/// </summary>
	public bool isEnemyOutOfBound(){
		
		if ( gameObject.transform.position.y < 0.0f){
			return true;
		}
		return false;
		
	}
	
	
	public float getX(){
		
		return gameObject.transform.localPosition.x;
	}
	
	public void setX(float pX){
		Vector3 t = gameObject.transform.localPosition;
		gameObject.transform.localPosition=new Vector3 (pX, t.y, t.z);
	}
	
	public void setY(float pY){
		Vector3 t = gameObject.transform.localPosition;
		gameObject.transform.localPosition=new Vector3 (t.x, pY, t.z);
	}
	
	public float getY(){
		
		return gameObject.transform.localPosition.y;
	}
	
	public float SpeedX{
		get { return speedX; }
		set { speedX = value; }
	}
	
	
	public float SpeedY{
		get{return speedY;}
		set { speedY = value; }
	}
	
	
	
}
