/*
 * Copies text to the system clipboard on Android through a Java plugin object.
 */
using System;
using UnityEngine;

public class Clipboard
{
	private static AndroidJavaObject sm_AndroidPlugin = null;
    static AndroidJavaObject AndroidPlugin
    {
        get
        {
			// The plugin is built once from the current activity and cached in the static field
			// for all later calls.
			if (sm_AndroidPlugin == null)
			{
				AndroidJavaClass UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
				AndroidJavaObject currentActivity = UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
				AndroidJavaClass androidPluginClass = new AndroidJavaClass("jp.co.dorbetor.oe.velrenia.ClipboardInterface");
				sm_AndroidPlugin = androidPluginClass.CallStatic<AndroidJavaObject>("instance", new System.Object[]{ currentActivity });
			}
			return sm_AndroidPlugin;
        }
    }
 
    public static void SetTextToClipboard(string str)
    {
        AndroidPlugin.Call("setTextToClipBoard", str);
    }
}
