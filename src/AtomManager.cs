/*
 * Singleton whose GetURLScheme asks Android's current activity for its launch intent through
 * Unity's JNI bridge; it returns the intent's data URI as a string when the action is VIEW, and
 * null otherwise.
 */
using UnityEngine;

public class AtomManager : SingletonBase<AtomManager>
{
	void Start()
	{
	}
	
	void Update()
	{
	}
	
	public string GetURLScheme()
	{
		string url = null;

		AndroidJavaClass cls = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject activity = cls.GetStatic<AndroidJavaObject>("currentActivity");
		AndroidJavaObject oIntent = activity.Call<AndroidJavaObject>("getIntent");
		if(oIntent != null)
		{
			string action = oIntent.Call<string>("getAction");
			if(action == "android.intent.action.VIEW")
			{
				url = oIntent.Call<AndroidJavaObject>("getData").Call<string>("toString");
			}
		}
		return url;
	}
}
