/*
 * Fades the sprite's alpha up from zero to one and back down, at intensity per second, then
 * destroys the object. With intensity 1 that takes about one second each way.
 */
using UnityEngine;

public class Boss5GlowHandler : MonoBehaviour {

    tk2dSprite target;

    Color color;

    private float offset = 1f;

    public float intensity = 1f;


	void Start () {
        target = GetComponent<tk2dSprite>();
        color = target.color;
        color.a = 0;
	}
	
	void Update () {
        color.a += (offset * intensity * Time.deltaTime);
        if (color.a > 1)
        {
            color.a = 1;
            offset = -1f;
        }
        else if(color.a < 0)
        {
            Destroy(this.gameObject);
        }
        target.color = color;
	}
}
