// Stand-in for the Unity engine (UnityEngine.Resources, UnityEngine.TextAsset): Load reads the files
// under the resources folder (Engine.ResourcesRoot). A data file (.txt, .json, .bytes, .csv, .xml,
// .tsv, .html, .htm, .yaml, .fnt) comes back as a TextAsset, a prefab the host added
// (Engine.AddPrefab) as itself; anything else (another prefab, a scene, a texture) is not made up
// and gives null, as a missing asset does.
using System;
using System.IO;
using System.Text;

namespace UnityEngine
{
	public static class Resources
	{
		static readonly string[] s_dataExtensions = { ".txt", ".json", ".bytes", ".csv", ".xml", ".tsv", ".html", ".htm", ".yaml", ".fnt" };

		internal static bool IsDataFile(string file)
		{
			return Array.IndexOf(s_dataExtensions, Path.GetExtension(file).ToLowerInvariant()) >= 0;
		}

		public static Object Load(string path)
		{
			return Load(path, typeof(Object));
		}

		public static Object Load(string path, Type systemTypeInstance)
		{
			GameObject prefab = path == null ? null : Engine.Prefab(path);
			if (prefab != null && systemTypeInstance.IsAssignableFrom(typeof(GameObject))) return prefab;
			if (string.IsNullOrEmpty(path) || !systemTypeInstance.IsAssignableFrom(typeof(TextAsset))) return Missing(path);
			string full = Path.Combine(Engine.ResourcesRoot, path.Replace('/', Path.DirectorySeparatorChar));
			string dir = Path.GetDirectoryName(full);
			if (!Directory.Exists(dir)) return Missing(path);
			string name = Path.GetFileName(full);
			foreach (string file in Directory.GetFiles(dir, name + ".*"))
			{
				if (Path.GetFileNameWithoutExtension(file) == name && IsDataFile(file))
				{
					return new TextAsset(name, File.ReadAllBytes(file));
				}
			}
			return Missing(path);
		}

		// the stand-in says what it could not load: prefabs, scenes and textures are not in this build
		static Object Missing(string path)
		{
			Debug.Log("Resources.Load(\"" + path + "\"): no such asset here, null");
			return null;
		}

		// the editor's load by project path ("Assets/Resources/x.txt" reads resources/x.txt)
		public static Object LoadAssetAtPath(string assetPath, Type type)
		{
			const string prefix = "Assets/Resources/";
			if (assetPath == null || !assetPath.StartsWith(prefix) || !IsDataFile(assetPath)) return null;
			string rest = assetPath.Substring(prefix.Length);
			string file = Path.Combine(Engine.ResourcesRoot, rest.Replace('/', Path.DirectorySeparatorChar));
			if (!File.Exists(file) || !type.IsAssignableFrom(typeof(TextAsset))) return null;
			return new TextAsset(Path.GetFileNameWithoutExtension(file), File.ReadAllBytes(file));
		}

		public static void UnloadAsset(Object assetToUnload)
		{
		}

		public static AsyncOperation UnloadUnusedAssets()
		{
			AsyncOperation op = new AsyncOperation();
			op.m_isDone = true;
			return op;
		}
	}

	public class TextAsset : Object
	{
		readonly byte[] m_bytes;

		internal TextAsset(string name, byte[] bytes)
		{
			this.name = name;
			m_bytes = bytes;
		}

		public byte[] bytes { get { return m_bytes; } }

		public string text
		{
			get
			{
				// UTF-8, without the byte order mark
				return new UTF8Encoding(false).GetString(m_bytes).TrimStart('\uFEFF');
			}
		}
	}
}
