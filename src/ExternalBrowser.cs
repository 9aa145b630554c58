/*
 * Opens URLs through an Android Java plugin object that is fetched once, cached in a static field,
 * and reused by every call. OpenURL, and LaunchAppDownloadPage through it, forward the URL to that
 * object, while CanOpenURL returns true without checking anything.
 */
using UnityEngine;

/// <summary>
/// 外部ブラウザ通信
/// </summary>
public class ExternalBrowser
{
    // プラグインのコンポーネント取得
    static private AndroidJavaObject sm_AndroidPlugin = null;
    static private AndroidJavaObject AndroidPlugin
    {
        get
        {
            // The first access looks up the current Unity activity and passes it to the plugin's
            // static "instance" method; later accesses return the cached object.
            if (sm_AndroidPlugin == null)
            {
                AndroidJavaClass cls_UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
                AndroidJavaObject ojc_Activity = cls_UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity");

                AndroidJavaClass cls_Plugin = new AndroidJavaClass("jp.co.dorbetor.oe.velrenia.ExternalBrowserInterface");
                sm_AndroidPlugin = cls_Plugin.CallStatic<AndroidJavaObject>(
                    "instance", ojc_Activity);
            }
            return sm_AndroidPlugin;
        }
    }

    static public bool OpenURL(string url)
    {
        AndroidPlugin.Call("openURL", url);

        return true;
    }

    static public bool CanOpenURL(string url)
    {
        return true;
    }

    static public void LaunchAppDownloadPage()
    {
        string url = "market://details?id=" + BundleInfo.GetBundleIdentifier();
        OpenURL(url);
    }
}
