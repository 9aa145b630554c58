/*
 * Reads app and device identifiers from an Android Java plugin object through Unity's JNI bridge.
 * The plugin instance is created from the current activity on first use and cached in a static
 * field, and each getter makes one Java call. The UUID and device ID results are upper-cased. The
 * revision and branch getters read BuildTime instead.
 */
using UnityEngine;

public class BundleInfo
{
	//! 日付spec
	public enum DateStyle
	{
		FULL = 0,		//!< FULL
		LONG = 1,		//!< LONG
		MEDIUM = 2,		//!< MEDIUM
		SHORT = 3,		//!< SHORT
	}
	
	private static AndroidJavaObject sm_AndroidPlugin = null;
	private static AndroidJavaObject AndroidPlugin
	{
		get {
			// Created once; later calls reuse the cached object.
			if (sm_AndroidPlugin == null) {
				AndroidJavaClass cls = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
				AndroidJavaObject activity = cls.GetStatic<AndroidJavaObject>("currentActivity");
				AndroidJavaClass cls2 = new AndroidJavaClass("jp.co.dorbetor.oe.velrenia.BundleVersion");
				sm_AndroidPlugin = cls2.CallStatic<AndroidJavaObject>("instance", activity);
			}
			return sm_AndroidPlugin;
		}
	}
	//! バージョン情報を返す
	public static string GetBuildVersion()
	{
		return AndroidPlugin.Call<string>("VersionName");
	}
	//! UUIDを返す
	public static string GetUUID()
	{
		return AndroidPlugin.Call<string>("getUUID").ToUpper();
	}
	//! UUID（別）を返す 
	public static string GetAnotherUUID()
	{
		return AndroidPlugin.Call<string>("getRandomUUID").ToUpper();
	}
	//! 存在しているUUIDを返す
	public static string GetUUIDExistOnly()
	{
		// Returns the same value as GetUUID.
		return GetUUID();
	}
	//! BundleIdを返す
	public static string GetBundleIdentifier()
	{
		return AndroidPlugin.Call<string>("PackageName");
	}
	//! Bundle名を返す
	public static string GetBundleName()
	{
		string bi= GetBundleIdentifier();
		// Returns the text after the last dot, so "a.b.game" gives "game"; with no dot,
		// LastIndexOf is -1 and the whole identifier is returned.
		return bi.Substring(bi.LastIndexOf('.')+1);
	}
	//! UUIDを削除する（for デバッグ計）
	public static void DeleteUUID()
	{
	}

	//! BankのデバイスIDを取得します
	public static string GetBankDeviceID()
	{
		return AndroidPlugin.Call<string>("getAndroidID").ToUpper();
	}
	
	//! ビルドごとのRevisionを取得。
	public static string GetBuildRevision()
	{
		return BuildTime.BUILD_REVISION;
	}
	//! ビルドごとのBranchを取得。
	public static string GetBuildBranch()
	{
		return BuildTime.BUILD_BRANCH;
	}
}
