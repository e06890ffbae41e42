using UnityEngine;

public class MoveToClickedPostion : MonoBehaviour
{

    // Use this for initialization
    public MoveToClickedPostion()
    {
    }
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        // Only frames in which the primary button goes down move the object.
        if (Input.GetMouseButtonDown(0))
        {
            Vector3 pos = Camera.mainCamera.ScreenToWorldPoint(Input.mousePosition);
            // Z is forced to 0 so the object stays on the 2D plane rather than the camera's depth.
            this.transform.position = new Vector3(pos.x, pos.y, 0);
        }
    }
}
