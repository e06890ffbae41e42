/*
 * Fades a set of tk2d sprites from transparent to opaque, changing only their alpha. The component
 * disables itself once alpha passes 1; at intensity 2 this takes about half a second.
 * resetToOrignal forces every sprite back to full alpha.
 */
using UnityEngine;

public class FadeInAllSprites : MonoBehaviour {

    public tk2dSprite[] sprites;

    protected Color color;
    protected float offset = 1;
    public float intensity = 2;
	void Start () {
        color = new Color(1, 1, 1, 0);
	}
	
	// Update is called once per frame
	void Update () {
		color.a += offset * intensity * Time.deltaTime;
        if (color.a < 0)
        {
            color.a = 0;
            offset = 1;
        }
        else if (color.a > 1)
        {
                this.enabled = false;
        }

        foreach (tk2dSprite sprite in sprites)
        {
            sprite.color = new Color(sprite.color.r, sprite.color.g, sprite.color.b, color.a);
        }
	}

    public void resetToOrignal()
    {
        foreach (tk2dSprite sprite in sprites)
        {
            sprite.color = new Color(sprite.color.r, sprite.color.g, sprite.color.b, 1);
        }
    }
}
