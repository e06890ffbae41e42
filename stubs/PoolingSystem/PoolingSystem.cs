// Stand-in for the Advanced Pooling System (PoolingSystem): no pools, so objects are destroyed and effects and sounds simply started.
using UnityEngine;

public static class PoolingSystem
{
	public static void DestroyAPS(GameObject myObject)
	{
		Object.Destroy(myObject);
	}

	// Nothing is rendered: the effect object is only shown.
	public static void PlayEffect(GameObject particleEffect, int particlesAmount)
	{
		particleEffect.SetActive(true);
	}

	public static void PlaySound(GameObject soundSource)
	{
		if (soundSource.audio != null)
			soundSource.audio.Play();
	}
}
