/*
 * Static helpers shared across the game: random numbers, list shuffling, percentage and angle
 * math, a facing check and count-up text animations. Pause state lives in static fields. pauseGame
 * and resumeGame change isPausedVar, GAME_TIMESCALE and Time.timeScale together, and _sync lets a
 * coroutine wait on GAME_TIMESCALE until play resumes.
 */
using System.Collections;
using UnityEngine;
using System;
using System.Collections.Generic;

public  class Methods {
	
	public static float GAME_TIMESCALE = 1f;
	public static bool isSoundEnabled = true;
	public static bool isPausedVar;
	private static GameObject playerObj;
	private static float prevTime;


	public static int getRandomNumber(int pRange) {
		return UnityEngine.Random.Range(0,pRange);
	}


	/// <summary>
	/// The integer Random.Range excludes its upper bound, so results run from pMin to pMax - 1, and
	/// equal bounds return pMin.
	/// </summary>
	public static int getRandomNumber(int pMin,int pMax) {
		int range = pMax - pMin;
		int val = UnityEngine.Random.Range(0,range);
		
		return pMin + val;
	}

	public static float getPercentage(float min, float max, float current){

		// Measures how far current sits from max as a fraction of the range: min 0, max 10,
		// current 2 gives 1 - (-2 / -10) = 0.8, and current at max gives 0.
		float percentageValue  = 1f - ((min - current) / (min - max));
		return percentageValue;
	}

	public static float getIncrementValue(float min, float max, float current, float step){

		// x is the ratio per step: min 1, max 8, step 3 gives x = 0.5, so current 3 returns 1 *
		// 0.125.
		float x = Mathf.Pow(min/ max, 1f /step);

		return min * Mathf.Pow(x, current);
	}
	
	//Function to Randomly Shuffle an Array
	public static void Shuffle(List<GameObject> list)
	{
		// Fisher–Yates shuffle in place: each pass swaps the last unshuffled slot with a random
		// slot at or below it.
		System.Random rng = new System.Random(); 
		int n = list.Count;
		while (n > 1) {
			n--;
			int k = rng.Next(n + 1);
			GameObject value = list[k];
			list[k] = list[n];
			list[n] = value;
		}
	}

	public static void Shuffle(int[] list)
	{
		System.Random rng = new System.Random(); 
		int n = list.Length;
		while (n > 1) {
			n--;
			int k = rng.Next(n + 1);
			int value = list[k];
			list[k] = list[n];
			list [n] = value;
		}
	}

	/// <summary>
	/// Returns null when nothing needs waiting or the object is inactive, since an inactive
	/// GameObject cannot start coroutines; callers can yield on either result.
	/// </summary>
	public static Coroutine _sync(MonoBehaviour onBehaviour){

		if(GAME_TIMESCALE == 1)
			return null;
		if(!onBehaviour.gameObject.activeSelf)
			return null;

		return onBehaviour.StartCoroutine(PauseRoutine());
	}

	public static IEnumerator PauseRoutine(){
		// Polls each physics step until resumeGame sets GAME_TIMESCALE back to 1, then waits for
		// the end of the frame.
		while(GAME_TIMESCALE != 1){
			yield return new WaitForFixedUpdate();
		}
		
		yield return new WaitForEndOfFrame();
	}
	public static bool isPaused(){
		return isPausedVar;
	}
	
	public static bool pauseGame()
	{
		if (!isPausedVar) 
		{
			isPausedVar = true;
			GAME_TIMESCALE = 0;
			Time.timeScale = GAME_TIMESCALE;
		}
		
		return isPausedVar;
	}
	public static bool resumeGame()
	{
		if (isPausedVar)
		{
			isPausedVar = false;
			GAME_TIMESCALE = 1;
			Time.timeScale = GAME_TIMESCALE;
		}
		return isPausedVar;
	}

	public static float getAngle(Vector2 destVect,Vector2 startVect){
		float deltaX = destVect.x - startVect.x;
		float deltaY = destVect.y - startVect.y;
		float angle = Mathf.Atan2(deltaY,deltaX);
		return angle;
	}

	public static float Sign(float number){
		
		return number < 0 ? -1 : (number > 0 ? 1 : 0);
	}
	

	public static void UpdateText(TextMesh txt, string txtStr)
	{
		txt.text = txtStr;
	}

	public static void playSound(AudioSource sound)
	{
		if (sound == null)
			return;
		if (isSoundEnabled)
			sound.Play ();
	}

	public static void stopSound(AudioSource sound)
	{
		if (sound == null)
			return;
		else
			sound.Stop();
	}
	
	public static void AnimateText(MonoBehaviour mono, TextMesh txt, int from, int to, float time)
	{
		mono.StartCoroutine(animateTextCoroutine(txt,from,to,time));
	}

	public static void AnimateTextRealTime(MonoBehaviour mono, TextMesh txt, int from, int to, float time)
	{
		mono.StartCoroutine(animateTextCoroutineRealTime(txt,from,to,time));
	}

	private static IEnumerator animateTextCoroutine(TextMesh txt, float from, float to, float time)
	{
		// The sign of speed picks the loop direction. Equal from and to take the second branch,
		// skip its loop and only write the final value.
		float speed = ((to - from) / time);
		if(speed > 0)
		{
			while(from < to)
			{
				from += speed * Time.deltaTime;
				yield return null;
				// Each shown value is floored to int and written after the frame's yield. The line
				// after the loop snaps to the exact target, because the last step can overshoot.
				txt.text = ((int)from).ToString();
			}
		}
		else
		{
			while(from > to)
			{
				from += speed * Time.deltaTime;
				yield return null;
				txt.text = ((int)from).ToString();
			}
		}
		txt.text = ((int)to).ToString();
	}

	private static IEnumerator animateTextCoroutineRealTime(TextMesh txt, float from, float to, float time)
	{
		float speed = ((to - from) / time);
		float dT = 0;	
		// Real time is sampled by hand so the count keeps running while Time.timeScale is 0. This
		// local prevTime hides the static field of the same name.
		float prevTime = Time.realtimeSinceStartup;
		if(speed > 0)
		{
			while(from < to)
			{
				dT = Time.realtimeSinceStartup - prevTime;
				prevTime = Time.realtimeSinceStartup;
				from += speed * dT;
				yield return null;
				txt.text = ((int)from).ToString();
			}
		}
		else
		{
			while(from > to)
			{
				dT = Time.realtimeSinceStartup - prevTime;
				prevTime = Time.realtimeSinceStartup;
				from += speed * dT;
				yield return null;
				txt.text = ((int)from).ToString();
			}
		}
		txt.text = ((int)to).ToString();
	}

	public static List<string> generateSubset(string val)
	{
		List<string> subset = new List<string>();
		// Builds every non-empty subsequence and keeps letter order: "abc" gives a, ab, b, ac,
		// abc, bc, then c after the loop, 7 strings in all (2^n - 1).
		for(int i = 1; i < val.Length; i++)
		{
			subset.Add(val[i-1].ToString());
			List<string> temp = new List<string>();
			for(int j = 0; j < subset.Count; j++)
			{
				string comList = subset[j] + val[i];
				temp.Add(comList);
			}
			subset.AddRange(temp);
		}
		// An empty string throws here, because index -1 is read.
		subset.Add(val[val.Length-1].ToString());
		subset = SelectionSort(subset);
		
		return subset;

	}

	/// <summary>
	/// Sorts the list in place by string length, shortest first, and returns the same list. Strings
	/// of equal length may change their relative order.
	/// </summary>
	public static List<string> SelectionSort(List<string> array)
	{
		for(int i = 0; i < array.Count - 1; i++)
		{
			int candidate;
			int shortest = i;
			candidate = i + 1;
			for(; candidate < array.Count; candidate++)
			{
				if(array[candidate].Length < array[shortest].Length)
				{
					shortest = candidate;
				}
			}
			string temp = array[i];
			
			array[i] = array[shortest];
			
			array[shortest] = temp;
			
			
		}
		return array;

	}

	public static bool isFacing(Transform currentTransform, Transform targetTransform){

		Vector3 deltaTransformDirectionAndPos = (targetTransform.position - currentTransform.position);
		Vector3 currentForwardDirection = currentTransform.forward;
		Vector3 targetTransformForwardDirection = targetTransform.forward;

		float currentToTargetAngle = Vector3.Angle(currentForwardDirection,deltaTransformDirectionAndPos);
		float targetToCurrentAngle = Vector3.Angle(targetTransformForwardDirection,- deltaTransformDirectionAndPos);

		// True only when each transform's forward axis points within 5 degrees of the other's
		// position.
		if(currentToTargetAngle < 5f && targetToCurrentAngle < 5f)
			return true;

		return false;
	}
}
