// Stand-in for the Unity engine (UnityEngine.PlayerPrefs): the keys are kept in the file
// PlayerPrefs.json under Application.persistentDataPath, read on first use; Save writes it (the
// stand-in frame loop also saves when the application quits).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
	/// <summary>
	/// Unlike Unity, which keeps one store for the application, this stub reads the file again
	/// whenever persistentDataPath points somewhere else, and values set but not saved are then
	/// dropped. Each key stores a boxed int, float or string, and a getter returns the default when
	/// the stored kind differs from the one asked for.
	/// </summary>
	public static class PlayerPrefs
	{
		const string FileName = "PlayerPrefs.json";

		static Dictionary<string, object> s_values;
		static string s_loadedFrom;

		static string FilePath { get { return Path.Combine(Application.persistentDataPath, FileName); } }

		static Dictionary<string, object> Values
		{
			get
			{
				string path = FilePath;
				if (s_values == null || s_loadedFrom != path)
				{
					s_values = Read(path);
					s_loadedFrom = path;
				}
				return s_values;
			}
		}

		static Dictionary<string, object> Read(string path)
		{
			Dictionary<string, object> values = new Dictionary<string, object>();
			if (!File.Exists(path)) return values;
			using (JsonDocument doc = JsonDocument.Parse(File.ReadAllText(path)))
			{
				foreach (JsonProperty p in doc.RootElement.EnumerateObject())
				{
					string type = p.Value.GetProperty("type").GetString();
					string value = p.Value.GetProperty("value").GetString();
					if (type == "int") values[p.Name] = int.Parse(value, CultureInfo.InvariantCulture);
					else if (type == "float") values[p.Name] = float.Parse(value, CultureInfo.InvariantCulture);
					else values[p.Name] = value;
				}
			}
			return values;
		}

		public static void Save()
		{
			string path = FilePath;
			Directory.CreateDirectory(Path.GetDirectoryName(path));
			using (MemoryStream ms = new MemoryStream())
			{
				using (Utf8JsonWriter w = new Utf8JsonWriter(ms, new JsonWriterOptions { Indented = true }))
				{
					w.WriteStartObject();
					foreach (KeyValuePair<string, object> kv in Values)
					{
						w.WriteStartObject(kv.Key);
						if (kv.Value is int)
						{
							w.WriteString("type", "int");
							w.WriteString("value", ((int)kv.Value).ToString(CultureInfo.InvariantCulture));
						}
						else if (kv.Value is float)
						{
							w.WriteString("type", "float");
							w.WriteString("value", ((float)kv.Value).ToString("R", CultureInfo.InvariantCulture));
						}
						else
						{
							w.WriteString("type", "string");
							w.WriteString("value", (string)kv.Value);
						}
						w.WriteEndObject();
					}
					w.WriteEndObject();
				}
				File.WriteAllBytes(path, ms.ToArray());
			}
		}


		public static bool HasKey(string key) { return Values.ContainsKey(key); }

		public static void DeleteKey(string key) { Values.Remove(key); }

		public static void DeleteAll() { Values.Clear(); }

		public static void SetInt(string key, int value) { Values[key] = value; }

		public static void SetFloat(string key, float value) { Values[key] = value; }

		public static void SetString(string key, string value) { Values[key] = value ?? ""; }

		public static int GetInt(string key, int defaultValue)
		{
			object v;
			return Values.TryGetValue(key, out v) && v is int ? (int)v : defaultValue;
		}

		public static float GetFloat(string key, float defaultValue)
		{
			object v;
			return Values.TryGetValue(key, out v) && v is float ? (float)v : defaultValue;
		}

		public static string GetString(string key, string defaultValue)
		{
			object v;
			return Values.TryGetValue(key, out v) && v is string ? (string)v : defaultValue;
		}
	}
}
