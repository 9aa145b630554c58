// Stands in for NGUI 2.x Localization: looks keys up in the current language's data file, a
// TextAsset loaded through Resources.Load("Localization/<language>") (resources/Localization/
// <language>.txt) of "key = value" lines ("//" starts a comment line, "\n" in a value is a line
// break). The code never picks a language, so it is the game's default one, Japanese. A missing
// key returns the key.
using System.Collections.Generic;
using UnityEngine;

public class Localization : MonoBehaviour
{
	static Localization mInstance;

	const string mLanguage = "Japanese";
	Dictionary<string, string> mDictionary;

	/// <summary>The localization object of the scene, made when there is none.</summary>
	public static Localization instance
	{
		get
		{
			if (mInstance == null)
			{
				mInstance = Object.FindObjectOfType(typeof(Localization)) as Localization;
				if (mInstance == null)
				{
					GameObject go = new GameObject("_Localization");
					DontDestroyOnLoad(go);
					mInstance = go.AddComponent<Localization>();
				}
			}
			return mInstance;
		}
	}

	void Load()
	{
		mDictionary = new Dictionary<string, string>();
		TextAsset asset = Resources.Load("Localization/" + mLanguage, typeof(TextAsset)) as TextAsset;
		if (asset == null) return;
		foreach (string raw in asset.text.Split('\n'))
		{
			string line = raw.TrimEnd('\r');
			if (line.Length == 0 || line.StartsWith("//")) continue;
			int eq = line.IndexOf('=');
			if (eq < 0) continue;
			string key = line.Substring(0, eq).Trim();
			string val = line.Substring(eq + 1).Trim().Replace("\\n", "\n");
			mDictionary[key] = val;
		}
	}

	/// <summary>The text of the key in the current language, or the key when it has none.</summary>
	public string Get(string key)
	{
		if (mDictionary == null) Load();
		string val;
		return (key != null && mDictionary.TryGetValue(key, out val)) ? val : key;
	}

	/// <summary>Get on the instance.</summary>
	public static string Localize(string key)
	{
		return instance != null ? instance.Get(key) : key;
	}

	void OnDestroy()
	{
		if (mInstance == this) mInstance = null;
	}
}
