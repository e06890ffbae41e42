using UnityEngine;
using DTO;
using ExtentionMethods;
/// <summary>
/// This component has no behaviour beyond its empty Start and Update.
/// </summary>
public class UnitFactory : MonoBehaviour {

    // Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
