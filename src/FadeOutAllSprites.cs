using UnityEngine;

/// <summary>
/// FadeInAllSprites run the other way: when enabled, its sprites' alpha falls from 1 at intensity
/// a second; at 0 the fade turns round and comes back in, and it disables itself when they are
/// opaque again.
/// </summary>
public class FadeOutAllSprites : FadeInAllSprites {

	void Start()
	{
		color = new Color(1, 1, 1, 1);
		offset = -1;
	}
}
