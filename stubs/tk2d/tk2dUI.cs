// Stand-in for 2D Toolkit (tk2d) UI: buttons and UI items that send their message to their target when pressed.
using UnityEngine;

public class tk2dUIItem : MonoBehaviour
{
	public GameObject sendMessageTarget;
	public string SendMessageOnClickMethodName = "";

	// A press: the target must have a receiver, else the engine logs an error.
	public void SimulateClick()
	{
		if (sendMessageTarget == null)
			Debug.LogError(name + ": tk2dUIItem has no sendMessageTarget");
		else if (!string.IsNullOrEmpty(SendMessageOnClickMethodName))
			sendMessageTarget.SendMessage(SendMessageOnClickMethodName);
	}
}

public class tk2dButton : MonoBehaviour
{
	public GameObject targetObject;
	public string messageName = "";

	public void SimulateClick()
	{
		if (targetObject == null)
			Debug.LogError(name + ": tk2dButton has no targetObject");
		else if (!string.IsNullOrEmpty(messageName))
			targetObject.SendMessage(messageName);
	}
}

public class tk2dUIManager : MonoBehaviour
{
	public bool UseMultiTouch { get; set; }
}

public class tk2dUIScrollableArea : MonoBehaviour
{
	public bool allowSwipeScrolling = true;
}
