// Stand-in for the Unity engine (UnityEngine.Shader): a named shader; nothing is compiled.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Shader : Object
	{
		private static readonly Dictionary<string, int> s_PropertyIds = new Dictionary<string, int>();

		// Every name gives a shader of that name (the stand-in has no shader list to miss from).
		public static Shader Find(string name)
		{
			Shader s = new Shader();
			s.name = name;
			return s;
		}

		// There is no graphics device to run a shader on.
		public bool isSupported { get { return false; } }

		// The same name always gives the same id.
		public static int PropertyToID(string name)
		{
			lock (s_PropertyIds)
			{
				int id;
				if (!s_PropertyIds.TryGetValue(name, out id))
				{
					id = s_PropertyIds.Count + 1;
					s_PropertyIds[name] = id;
				}
				return id;
			}
		}
	}
}
