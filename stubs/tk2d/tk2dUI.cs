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
			Debug.LogError(name + ": the button has no sendMessageTarget");
		else if (!string.IsNullOrEmpty(SendMessageOnClickMethodName))
			sendMessageTarget.SendMessage(SendMessageOnClickMethodName);
	}
}

// The legacy button: pressed the same way as a UI item.
public class tk2dButton : tk2dUIItem
{
}

public class tk2dUIManager : MonoBehaviour
{
	public bool UseMultiTouch { get; set; }
}

public class tk2dUIScrollableArea : MonoBehaviour
{
	public bool allowSwipeScrolling = true;
}
