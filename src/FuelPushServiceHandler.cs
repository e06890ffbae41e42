/*
 * Keeps one persistent object that, on Android, asks a native plugin to schedule a fuel
 * notification when the app pauses or quits, and to stop the plugin's service when the app starts
 * or resumes. Start removes extra copies by tag, keeps the survivor across scene loads, and
 * attaches the thread to JNI before the first plugin call through AppResume. Pause and quit turn
 * FuelManager.RemainingSeconds into milliseconds for AppExit.
 */
using UnityEngine;

public class FuelPushServiceHandler : MonoBehaviour {
    public static AndroidJavaObject fuelPushServiceApi;

    public FuelPushServiceHandler() {
    }

    private void Start() {
        // When more than one tagged object exists, this instance destroys itself and returns
        // before touching the plugin.
        if (GameObject.FindGameObjectsWithTag("FuelServiceManager").Length > 1) {
            UnityEngine.Object.Destroy(this.gameObject);
            return;
        }
        UnityEngine.Object.DontDestroyOnLoad(this.gameObject);
        if (Application.platform == RuntimePlatform.Android) {
            UnityEngine.AndroidJNI.AttachCurrentThread();
        }
        this.AppResume();
    }

    private void Update() {
    }

    public void AppExit(int timeToNotify) {
		// Nothing is scheduled while the player has notifications turned off.
		if(!PlayerPreferenceManager.IsNotificationOn ())
			return;

		if(Application.platform != RuntimePlatform.Android)
			return;

		using(AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer")) {
			using(AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity")){
				AndroidJavaClass fuelPushPlugin = new AndroidJavaClass("com.velmevo.fuelPushManager.MainActivity");
				fuelPushPlugin.CallStatic("appExit" , timeToNotify, 86400);
			}
		}

    }

    public void AppResume() {
		if(Application.platform != RuntimePlatform.Android)
			return;

		using(AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer")) {
			using(AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity")){
				AndroidJavaClass fuelPushPlugin = new AndroidJavaClass("com.velmevo.fuelPushManager.MainActivity");
				fuelPushPlugin.CallStatic("StopService");
			}
		}


    }

    private void OnApplicationPause(bool pauseStatus) {
		if(pauseStatus) {

			Debug.Log("EnergyTime" + FuelManager.RemainingSeconds) ;
			// Example: 12.5 s left sends 12500 ms; 5 s or less sends -2000 instead.
			if(FuelManager.RemainingSeconds > 5f)
			{
				print("OnApplicationPAUSE.... Timer"+ FuelManager.RemainingSeconds);
				AppExit((int)(FuelManager.RemainingSeconds*1000));
			}
			else
				AppExit(-2000);
		}else{
			print("OnApplicationResume");
			AppResume();
		}
    }

	void OnApplicationQuit()
	{
		AppExit((int)( FuelManager.RemainingSeconds*1000));
	}
}
