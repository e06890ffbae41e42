/*
 * Counts Update calls in roughly one-second windows and shows the last full count on screen
 * through OnGUI.
 */
using UnityEngine;

public class FPSScript:MonoBehaviour
{
    private float timeA;
    public int fps;
    public int lastFPS;
    public GUIStyle textStyle;

    void Start()
    {
        timeA = Time.timeSinceLevelLoad;
    }

    void Update()
    {
        if (Time.timeSinceLevelLoad - timeA <= 1)
        {
            fps++;
        }
        else
        {
            // The added 1 counts the frame that closes the window.
            lastFPS = fps + 1;
            timeA = Time.timeSinceLevelLoad;
            fps = 0;
        }
    }

    void OnGUI()
    {
        GUI.Label(new Rect(10, 10, 30, 30), "FPS : " + lastFPS, textStyle);
    }
}
