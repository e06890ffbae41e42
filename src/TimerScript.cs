/*
 * Shows elapsed game time as minutes:seconds in an OnGUI label placed at x, y.
 */
using UnityEngine;

public class TimerScript : MonoBehaviour {
		
		public GUIStyle textStyle;
		private float time;        
		private int seconds;
		private int mins;
		public float x=10f;
		public float y=50f;
		// Use this for initialization
		void Start () {
			
		}
		
		// Update is called once per frame
		void Update () { 
			
			time=time+Time.deltaTime;
			seconds=(int)time;
			if(seconds>59)
			{
				time=0;
				seconds=0;
				mins++;
			}
		}
		
		void OnGUI()
		{
			// Seconds are not zero-padded, so one minute five seconds shows as "Time = 1:5".
			GUI.Label(new Rect(x, y, 100, 30), "Time = "+mins+":"+seconds,textStyle);
		}
}
