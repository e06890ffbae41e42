using UnityEngine;

public class PositionPlay : MonoBehaviour
{
	public Vector3 ExtraSlotPosition;
	public Vector3 OtherPosition;
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	/// <summary>
	/// Both positions are local, relative to the parent, and set in the inspector.
	/// </summary>
	public void PositionOnExtraSlots ()
	{
		transform.localPosition = ExtraSlotPosition;
	}

	public void PositionOtherwise ()
	{
		transform.localPosition = OtherPosition;
	}
}
