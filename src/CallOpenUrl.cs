using UnityEngine;

public class CallOpenUrl : MonoBehaviour 
{
	public string androidBundleID;
	public string iOSBundleID;
	
	void OnClick()
	{
		// Only the Android store link is opened.
		Application.OpenURL("market://details?id="+androidBundleID);
	}
}
