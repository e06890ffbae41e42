/*
 * Pulses a tk2d sprite's alpha between 0 and 1 indefinitely, starting downward from the sprite's
 * current alpha. Each sweep lasts 1 / intensity seconds, so intensity 4 gives a quarter second.
 */
using UnityEngine;

public class FadeInAndOutAnimation : MonoBehaviour {

    private tk2dSprite target;
    private Color color;
    private float offset = -1;
    public float intensity = 1;
	// Use this for initialization
	void Start () {
        target = GetComponent<tk2dSprite>();
        color = target.color;
	}
	
	// Update is called once per frame
	void Update () {
        color.a += offset * intensity * Time.deltaTime;
        if (color.a > 1)
        {
            color.a = 1;
            offset = -1;
        }
        else if (color.a < 0)
        {
            color.a = 0;
            offset = 1;
        }
        target.color = color;
	}
}
