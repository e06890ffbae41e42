/*
 * Keeps the first instance alive across scenes and plays its audio.
 */
using UnityEngine;

public class BgAudio : MonoBehaviour {

	void Awake()
	{
		objectCounts ++;
		if(objectCounts == 1)
		{
			DontDestroyOnLoad(gameObject);
            audio.Play();
		}
	}
    static int objectCounts = 0;	
}
