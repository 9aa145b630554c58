// Stands in for NGUI 2.x Localization: the texts of the language's data file, a TextAsset from
// Resources.Load("Localization/Japanese") (resources/Localization/Japanese.txt), in "KEY = text"
// lines; "//" starts a comment line and "\n" in a text is a line break. The game never picks a
// language, so it is its default, Japanese. A key with no text gives the key itself.
using System.Collections.Generic;
using UnityEngine;

public class Localization : MonoBehaviour
{
	static Localization s_current;

	Dictionary<string, string> m_texts;

	/// <summary>The Localization in the scene; one is made (kept across scenes) when there is none.</summary>
	public static Localization instance
	{
		get
		{
			if (s_current != null) return s_current;
			s_current = Object.FindObjectOfType(typeof(Localization)) as Localization;
			if (s_current != null) return s_current;
			GameObject holder = new GameObject("Localization");
			DontDestroyOnLoad(holder);
			s_current = holder.AddComponent<Localization>();
			return s_current;
		}
	}

	void Read()
	{
		m_texts = new Dictionary<string, string>();
		TextAsset file = Resources.Load("Localization/Japanese", typeof(TextAsset)) as TextAsset;
		if (file == null) return;
		foreach (string raw in file.text.Split('\n'))
		{
			string line = raw.TrimEnd('\r');
			int eq = line.IndexOf('=');
			if (line.StartsWith("//") || eq < 0) continue;
			m_texts[line.Substring(0, eq).Trim()] = line.Substring(eq + 1).Trim().Replace("\\n", "\n");
		}
	}

	/// <summary>The key's text, or the key when it has none.</summary>
	public string Get(string key)
	{
		if (m_texts == null) Read();
		string text;
		return key != null && m_texts.TryGetValue(key, out text) ? text : key;
	}

	/// <summary>Get on the instance.</summary>
	public static string Localize(string key)
	{
		return instance.Get(key);
	}

	void OnDestroy()
	{
		if (s_current == this) s_current = null;
	}
}
