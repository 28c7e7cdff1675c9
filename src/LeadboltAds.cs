/*
 * Fetches the current Android activity at start, wraps it in a Java ad object and asks that object
 * to load an ad unless the saved "noads" flag equals 1.
 */
using UnityEngine;

public class LeadboltAds : MonoBehaviour {
// you will need platform.jar, unity-leadbolt-plugin.jar, AndroidManifest.xml
	
	void Start () {
		AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject activity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
		using (AndroidJavaObject leadBolt = new AndroidJavaObject("com.unity.wrapper.LeadBoltUnity", activity)) {
			if(PlayerPrefs.GetInt("noads")!=1){
				leadBolt.Call("loadAd","YOUR_LEADBOLT_SECTION_ID");
			}
		}
	}
}
